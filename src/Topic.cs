/*
 * Tracks one research topic through stages held in TopicStatus: 0 idea, 1 preliminary, 2 major
 * result, 3 paper. DevelopTopic moves up a stage when the Idea or Preliminary part reports 1, and
 * at stage 2 it runs an experiment instead. SubmitPaper at stage 2 decides the outcome at once but
 * keeps it hidden. DecreaseSubmitDays then counts down, queues a success or failure message, and
 * moves the topic to stage 3 on success. The topic also has a random life span that Decrease cuts
 * by 7, and it removes itself from the scene's TopicList when its idea fails or expires.
 */
using UnityEngine;

/* 话题总管(生成/删除/分配)
*  一： 主要模块：Idea-> preliminary ->  Major ->  
*  二： 1. 模块部件：时间控制阈值  能量消耗   属性影响  
*  一： A： Idea和preliminary与Major不同，就领悟过程只需要 AB 及反思时间， 整个过程中Idea和preliminary占有两个按键
*  二： B： Major: 先分为LargeModel及DataProcess 选择的AB按键 后有新知识和问题出现， 再判断
*/
public class Topic
{
    /// <summary>
    /// Stage number. TopicList.count_Status counts 0 as idea, 1 as preliminary, 2 as major and 3 as
    /// paper.
    /// </summary>
    private int TopicStatus;    //Main Status
    private Idea idea;          //mail idea
    private Preliminary preliminary;
    private MajorResult majorResult;
    /// <summary>
    /// HaveSubmitted marks a pending submission. SubmitResult holds the outcome already rolled in
    /// SubmitPaper.
    /// </summary>
    private bool HaveSubmitted, SubmitResult; //inner variable
    private int RemainSubmitDays;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so this is 800 to 1199. At 7 per Decrease,
    /// a topic starting at 800 goes negative after 115 calls, and TopicList.GetNegativeIdea then
    /// deletes it.
    /// </summary>
    private int period;         //if the Idea can not be selected, it will be deleted
    private TopicList topicList; 
    private string topicName;
    public Topic(){
        GameObject.Find("TimeText").GetComponent<TimeControl>();
        period = Random.Range(800, 1200); // random of generating the paper topics
        TopicStatus = 0; //paper topics: idea has no status TO keep it simple
        idea = new Idea();
        preliminary = new Preliminary();
        majorResult = new MajorResult();
        topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        // Only counts down once HaveSubmitted is set.
        RemainSubmitDays = 1; //can not delay
        topicName = TopicName.RandomTopicName();
    }
    //Outside Functions
    public bool GetIdeaQuality(){
        // A poor idea removes this topic from the list, and the verdict is still returned to the
        // caller.
        if(!idea.GetIdeaQuality()){ //judge Idea quality
            topicList.DeleteTopic(this);
        }
        return idea.GetIdeaQuality();
    }
    public bool GetNegativePeriod(){
        return period < 0;
    }
    //Getter
    public string GetTopicName(){ 
        return topicName;
    }
    public void Decrease(){
       period-=7;
    }
    public void DecreaseSubmitDays() {
        if (HaveSubmitted) {
            Debug.Log("Submitted paper days decent!");
            // Each call takes 7 from a pending submission. With SubmitDays 14 the counter goes 14,
            // 7, 0, −7, so the result appears on the third call.
            RemainSubmitDays -= 7;
        }
        if (RemainSubmitDays < 0) {
            Debug.Log("RemainSubmitDays are over! Now judge result");
            if (SubmitResult) {
                Debug.Log("show submit result: success");
                BaseEvent.MessageQueue.Enqueue(config.SubmitSuccess);
                // Success moves the topic from stage 2 to stage 3 and resets the counter.
                TopicStatus ++;
                RemainSubmitDays = config.SubmitDays;
                HaveSubmitted = false;
            }
            else {
                Debug.Log("show submit result: fail");
                BaseEvent.MessageQueue.Enqueue(config.SubmitFailure);
                RemainSubmitDays = config.SubmitDays;
                HaveSubmitted = false;
            }
        }
    }
    public int GetTopicStatus(){
        return TopicStatus;
    }
    public int GetFigureNumber() {
        return majorResult.GetFigureNumber();
    }
    //inner Action
    public void DevelopTopic(){
        int rst;
        if(TopicStatus == 0){ // daily progress
            Debug.Log("develop idea");
            // Per the comments below, 1 means mature and −1 means the time ran out. Any other
            // value leaves the stage unchanged.
            rst = idea.DevelopIdea();
            if( rst == 1) { //It's mature
                TopicStatus += 1;
            }
            else if (rst == -1) { //delete if it's times over
                topicList.DeleteTopic(this);
            }
        }else if(TopicStatus == 1){
            Debug.Log("develop pre");
            rst = preliminary.DevelopPre();
            if(rst == 1) { //It's mature
                TopicStatus += 1;
            }
        }else if(TopicStatus == 2){
            Debug.Log("do experiment");
            // Stage 2 does not advance here; it reaches stage 3 only through a successful
            // submission.
            majorResult.DoExperiment();
        }else {
            Debug.Log("Unknown error while developing topic" + TopicStatus.ToString());
        }
    }
    public void SubmitPaper() {
        if(TopicStatus < 2) { //Not finish
            Debug.Log("Not finish yet" + TopicStatus.ToString());
        }else if (TopicStatus == 3) {//submited
            Debug.Log("You have submitted this" + TopicStatus.ToString());
        }else if (TopicStatus > 3){ // Unknown Error
            Debug.Log("Unknown Error while submitting" + TopicStatus.ToString());
        }
        else {//handle
            // Blocks a second roll while one submission is still pending.
            if(HaveSubmitted) {//bother student
                Debug.Log("You have submitted this paper");
            }
            else{
                Debug.Log("Submit successfully. Your figure number: " + GetFigureNumber().ToString());
                //new submit start
                RemainSubmitDays = config.SubmitDays;
                HaveSubmitted = true;
                // p = Max × (1 − e^x) with x = −figures / Hard × score, so more figures or a
                // higher ability score raise the chance. Example: figures 6, Hard 3, score 0.5
                // give x = −1, and 1 − e^−1 ≈ 0.632. With Max 80, p ≈ 50.6, so the integer roll
                // 0–99 succeeds on 0 to 50, which is 51 of 100 values.
                double xval = - majorResult.GetFigureNumber() / config.SubmitPaperHard * StatusController.AbilityDotWeight(config.SubmitPaperWeight);
                double p = config.SubmitPaperMaxPercentage * (1 - Mathf.Exp((float)xval));
                Debug.Log("submit paper p: " + p.ToString());
                if(Random.Range(0,100) < p){
                    Debug.Log("submit paper success.");
                    SubmitResult = true;
                }else{
                    Debug.Log("submit paper fail.");
                    SubmitResult = false;
                }
            }
        }
    }
}
