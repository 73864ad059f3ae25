/*
 * A place the player can interact with. It opens the shared dialog box and fills it with hints
 * built from global game state: sickness, an exam that was reminded but not yet taken, and an
 * assigned project.
 */
using UnityEngine;

public class Signboard : PlaceInteract
{
    private UnseenManager unseenController;
    private DialogBox dialogBox;
    private TopicList topicList;
    private ButtonController buttonController;
    void Start()
    {
        // References are found by scene object name. Interact depends on dialogBox having been set
        // here first.
        unseenController = GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox.GetComponent<DialogBox>();
        topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
    }
    public override void GetOut()
    {
        // Leaving only hides the box, because Interact adds no buttons.
        unseenController.DialogBox.SetActive(false);
    }
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        // Each true condition below appends its own line. When none holds, only this opening line
        // is shown.
        string txt = "This is a signboard that inform you of what next to do.\n";
        if (Sickness.issick) {
            txt += "Now you are sick, you'd better take a rest in dorm\n";
        }
        if (Exam.hasRemindedExam && !Exam.hasExamed) {
            txt += "You have an upcoming test, please prepare for it diligiently\n";
        }
        if (StatusController.myProject != null) {
            txt += "Maybe you have to finish your project assigned by your mentor, you can be rewarded if you do a good job.\n";
        }
        dialogBox.Run(txt);
    }
}
