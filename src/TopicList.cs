/*
 * Owns the player's topics in a list with a matching count and provides the actions that apply to
 * them in bulk. Each frame count_Status tallies topics per stage into static counters that the
 * status bar reads. The other methods age every topic, advance pending submissions, and drop
 * expired ideas with a message. They also build one button per topic at a given stage, whose click
 * starts a develop, submit or mentor-check event on that topic. The loops bound themselves by
 * TopicNumber rather than the list's Count, so it must change with every add or remove.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TopicList : MonoBehaviour
{
    //structure
    private List<Topic> PlayerTopics;
    /// <summary>
    /// Must equal PlayerTopics.Count, because every loop here uses it as its bound.
    /// </summary>
    private int TopicNumber;
    private ButtonController buttonController;
    //status sum of the topics 
    public static int ideas, pres, majors, figures, papers;
    // Start is called before the first frame update
    void Start()
    {
        PlayerTopics = new List<Topic>();
        TopicNumber = 0;
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
    }
    
    //before or after update
    void Update()
    {
        count_Status();
    }
    /// <summary>
    /// Counters are zeroed first so totals do not accumulate across frames. Statuses outside 0–3
    /// are not counted.
    /// </summary>
    public void count_Status() {    //count status of all the topics
        ideas = 0;
        pres = 0;
        majors = 0;
        papers = 0;
        for (int i = 0; i < TopicNumber; i++){
            switch (PlayerTopics[i].GetTopicStatus()) {
                case 0:
                    ideas ++;
                    break;
                case 1:
                    pres++;
                    break;
                case 2:
                    majors++;
                    break;
                case 3:
                    papers++;
                    break;
            }
        }
    }
    public void AddTopic(){
        // Adding is refused once config.MaxTopicNum topics exist.
        if (TopicNumber >= config.MaxTopicNum) {
            Debug.Log("topic number out of range");
            return;
        }
        PlayerTopics.Add(new Topic());
        TopicNumber += 1;
    }
    /// <summary>
    /// Removes by position. GetNegativeIdea uses this form while it iterates.
    /// </summary>
    public void DeleteTopic(int i){
        PlayerTopics.RemoveAt(i);
        TopicNumber -= 1;
        Debug.Log("delete topic" + i.ToString());
    }
    //delete by judge - whether the idea is myself or not
    public void DeleteTopic(Topic DeletedTopic){
        // Removes by reference. Topic calls this form on itself.
        PlayerTopics.Remove(DeletedTopic);
        TopicNumber -= 1;
    }
    // delete topic or decrease the valds   % all the topics
    public void IdeaPeriodDecent(){
        for(int i = 0;i < TopicNumber; i++){
            PlayerTopics[i].Decrease();
        }
    }
    public void PaperSubmitPeriodDecent(){
        Debug.Log("PaperSubmitPeriodDecent");
        for(int i = 0;i < TopicNumber; i++){
            PlayerTopics[i].DecreaseSubmitDays();
        }
    }
    public void GetNegativeIdea(){      //if the topics days less than zero, then delete it
        for(int i = 0;i < TopicNumber; i++){
            if(PlayerTopics[i].GetNegativePeriod()){
                //Give Message
                BaseEvent.MessageQueue.Enqueue(config.IdeaRobbery);
                DeleteTopic(i);
                // Steps back so the topic that shifted into this index is checked. Example: for A,
                // B, C with A and B expired, i=0 removes A, and i=0 again removes B, then checks
                // C.
                i--;
            }
        }
    }
    /// <summary>
    /// BaseButtonText is formatted with {0} as the topic name and {1} as its figure number, and the
    /// button name gets the list index appended.
    /// </summary>
    public void AddTopicButtons(int status ,string BaseButtonName, string BaseButtonText, Action<int> OnClickAction) {
        //(int i => every event that |i| is constant)
        for (int i = 0; i < TopicNumber; i++){
            if (PlayerTopics[i].GetTopicStatus() == status) {
                string buttonName = BaseButtonName + i.ToString();
                string buttonText = string.Format(BaseButtonText, PlayerTopics[i].GetTopicName(), PlayerTopics[i].GetFigureNumber());
                // Copies the index because a C# for-loop variable is shared by every lambda.
                // Without the copy, all buttons would receive the final value of i.
                int index = i;
                // The callback receives the topic's list position as it was when the buttons were
                // built.
                buttonController.AddOneButton(() => OnClickAction(index), buttonName, buttonText);
            }
        }
    }
    public void AddDevelopButtons(int status) {
        // Statuses other than 0–2 leave the text empty.
        string baseDevelopText = "";
        switch(status){
            case 0: //idea
                baseDevelopText = "Develop Idea:\n{0}";
                break;
            case 1: //pre
                baseDevelopText = "Develop Result:\n{0}";
                break;
            case 2: //major
                baseDevelopText = "Do Experiment: (Figure Number: {1})\n{0}";
                break;
        }
        string baseDevelopCmd = "DevelopTopic";
        //Trigger a Event of developing
        AddTopicButtons(status, baseDevelopCmd, baseDevelopText, DevelopButtonOnClick);
    }
    //Callback: The Event of Developint Topics
    public void DevelopButtonOnClick(int index) {
        DevelopTopicEvent developTopicEvent = new DevelopTopicEvent(PlayerTopics[index]);
        developTopicEvent.EventStart();
    }

    public void AddSubmitButton(int status) {
        string baseDevelopText;
        // Only major-result topics (status 2) can be submitted, so other statuses add no buttons.
        if (status == 2) {
            baseDevelopText = "Submit paper: \n{0}";
        }
        else {
            return; //no status available
        }
        string baseDevelopCmd = "SubmitTopic";
        Debug.Log("AddSubmitPaperButton ");
        AddTopicButtons(status, baseDevelopCmd, baseDevelopText, SubmitButtonOnClick);
    }
    public void SubmitButtonOnClick(int index) {
        SubmitPaperEvent submitPaperEvent = new SubmitPaperEvent(PlayerTopics[index]);
        submitPaperEvent.EventStart();
    }
    public void AddMentorCheckButton() {
        string baseDevelopText = "Mentor Check idea:\n {0}";
        string baseDevelopCmd = "MentorCheck";
        Debug.Log("AddSubmitPaperButton ");
        // Mentor checks are offered only for topics still at the idea stage.
        AddTopicButtons(0, baseDevelopCmd, baseDevelopText, MentorCheckOnClick); // for status 0
    }
    public void MentorCheckOnClick(int index) {
        MentorCheckIdea mentorCheckIdeaEvent = new MentorCheckIdea(PlayerTopics[index]);
        mentorCheckIdeaEvent.EventStart();
    }
}
