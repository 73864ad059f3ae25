/*
 * An event whose Action shows the submit-paper text in the base dialog box and then asks the held
 * topic to attempt submission.
 */
using UnityEngine;

public class SubmitPaperEvent : BaseEvent
{
    private Topic topic;
    public SubmitPaperEvent(Topic myTopic) {
        topic = myTopic;
    }
    public SubmitPaperEvent(GameObject DialogBox, Topic myTopic) : base(DialogBox)
    {
        topic = myTopic;
    }

    public override void Action()
    {
        Debug.Log("SubmitPaperEvent");
        //append dialogBox
        dialogBox.GetComponent<DialogBox>().Run(config.SubmitPaper);
        //increase processes
        topic.SubmitPaper();
    }
}
