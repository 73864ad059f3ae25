/*
 * Builds random topic titles by uniformly picking one application area and one network type and
 * joining them as "<area> Base on <network>".
 */
using UnityEngine;

public class TopicName
{
    private static string[] AppicationName = 
        {
            "Autonomous Vehicles", "Fraud Detection", 
            "Predictive Maintenance", "Medical Diagnosis", 
            "Drug Discovery", "Financial Forecasting", 
            "Recommendation Systems", "Marketing Analytics", 
            "Credit Scoring", "Energy Management", 
            "Robotics Control", "Game AI", 
            "Music Generation", "Artificial Creativity", 
            "Cybersecurity", "Environmental Monitoring", 
            "Sentiment Analysis", "Air Traffic Control", 
            "Animal Behavior Analysis", "Wagering", 
            "Criminal Sentencing", "Physical Process Modeling", 
            "Data Mining", "Direct Mail Advertising", 
            "Weather Prediction", "Schedule Optimization", 
            "Strategy Analysis"
        };
    private static int GetApplicationNum(){
        return AppicationName.Length;
    }
    /// <summary>
    /// Entries can be added freely, because the pick range comes from the array's Length.
    /// </summary>
    private static string[] NetworkName =   // 可继续扩展
        {
            "FNN", "LLM", "RNN", "LSTM", "RBF", "CNN"
        };
    private static int GetNetworkNum(){
        return NetworkName.Length;
    }
    public static string RandomTopicName(){
        // Integer Random.Range excludes its upper bound, so every index from 0 to Length−1 can be
        // picked and none falls outside.
        int i1 = Random.Range(0, GetApplicationNum());
        int i2 = Random.Range(0, GetNetworkNum());
        string rst = AppicationName[i1] + " Base on " + NetworkName[i2];
        Debug.Log(rst);
        return rst;
    }
}
