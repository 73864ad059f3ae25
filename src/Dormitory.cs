/*
 * Dormitory location: interacting opens the dialog with its intro and offers slack-off, read-paper
 * and topic-development buttons. Leaving hides the dialog and removes the buttons, and each button
 * click starts one weekly event.
 */
using UnityEngine;

public class Dormitory : PlaceInteract
{
    UnseenManager unseenController;
    DialogBox dialogBox;
    TopicList topicList;
    ButtonController buttonController;
    // Start is called before the first frame update
    void Start()
    {
        // Scene lookups happen once here; Interact and GetOut rely on Start having run.
        unseenController = GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox.GetComponent<DialogBox>();
        topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
        
    }

    public override void GetOut()
    {
        unseenController.DialogBox.SetActive(false);
        buttonController.ClearAllButton();
    }
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        dialogBox.Run(config.DormitoryIntro);
        buttonController.AddOneButton(() => { SlackOffButtonClick();}, "SlackOff", "Slack off");
        buttonController.AddOneButton(() => { ReadPaperButtonClick();},
            "ReadPaper", "Read paper");
        // Topic-development buttons are added after the two fixed ones, so they stack above them.
        topicList.AddDevelopButtons(0);

    }
    public void SlackOffButtonClick()
    {
        // Set before EventStart so that this week's run also rolls the lost-game event.
        BaseEvent.slackoff = true;
        SlackOff slackOff = new SlackOff();
        slackOff.EventStart();            
    
    }

    public void ReadPaperButtonClick()
    {
        ReadPaper readPaperGeneralEvent = new ReadPaper();
        readPaperGeneralEvent.EventStart();
    }
}
