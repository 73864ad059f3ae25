/*
 * Tracks attempts at a major result and counts the figures made so far. Each DoExperiment call is
 * one attempt whose chance grows with attempts and weighted abilities, and it also raises
 * BaseEvent.doExperiment.
 */
using UnityEngine;

public class MajorResult 
{
    private int FigureNumber;
    private int DevelopTimes;
    GameObject dialogBox;

    public MajorResult() 
    {
        DevelopTimes = 0;
        UnseenManager unseenController = 
            GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox;
    }  
    
    public int GetFigureNumber()
    {
        return FigureNumber;
    }

    // 0: develop fail!   1: develop success!   two ways to make main result
    public int DoExperiment()
    {
        BaseEvent.doExperiment = true;
        DevelopTimes += 1;

        double xval = -DevelopTimes * DevelopTimes / config.DevelopMajorHard * StatusController.AbilityDotWeight(config.DevelopMajorWeight);        
        double p = config.DevelopMajorMaxPercentage * (1 - Mathf.Exp((float)xval));
        Debug.Log("p: " + p);
        StatusController.ChangeEnergy(-Random.Range(4,8));
        // A success resets the attempt count to zero, so the next figure starts again from the low
        // end of the chance curve.
        if(Random.Range(0,100) < p)
        {
            Debug.Log("do experiment success to " + DevelopTimes);
            DevelopTimes = 0;               // 新的安定性能很棒的研究，一出来就成功了
            FigureNumber += 1;              // 代表高质量的研究
            Debug.Log("figure number: " + FigureNumber);
            HopeController.ChangeHope(10);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopMajorSuccess);

            return 1;
        }
        else 
        {
            // Integer division: the first failure costs no hope, the second and third cost one,
            // and the fourth and fifth cost two.
            HopeController.ChangeHope(-DevelopTimes/2);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopMajorFail);
            Debug.Log("do experiment fail to " + DevelopTimes);
            return 0;
        }
    }
}
