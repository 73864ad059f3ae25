using UnityEngine;
///<summary>
/// When the character enters the classroom, the dialog box pops up and the prep exam and exam buttons appear
///</summary>

public class ExamSpot : PlaceInteract
{
    private UnseenManager unseenController;
    private DialogBox dialogBox;
    private TopicList topicList;
    private ButtonController buttonController;

    void Start()
    {
        unseenController = GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox.GetComponent<DialogBox>();
        topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
    }

    /// <summary>
    /// Leaving the classroom hides the shared dialog box and removes every button, including ones
    /// other places added.
    /// </summary>
    public override void GetOut()
    {
        unseenController.DialogBox.SetActive(false);
        buttonController.ClearAllButton();
    }

    /// <summary>
    /// Opens the dialog and adds the exam buttons; the project button appears only while a project
    /// is assigned.
    /// </summary>
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        dialogBox.Run(config.ExamSpotIntro);
        buttonController.AddOneButton(() => PrepareExamonClick(), "PrepareExam", "Prepare for exam");
        buttonController.AddOneButton(() => ExamOnClick(), "Exam", "Attend examination");

        // add project do button
        if (StatusController.myProject != null)
        {
            // The label shows how many tasks remain at the moment the buttons are built, so it
            // does not update until the player interacts again.
            buttonController.AddOneButton(() => DoProject(), "DoProject", "Do Task " + StatusController.myProject.getProdecure());
        }
        else
        {
            Debug.Log("No project!");
        }
    }

    public void PrepareExamonClick()
    {
        PrepareExam prepareExamEvent = new PrepareExam();
        prepareExamEvent.EventStart();
    }

    public void ExamOnClick()
    {
        ExamEvent examEvent = new ExamEvent();
        // The exam event starts only when Exam.TakeExam returns true; otherwise the click does
        // nothing more. The result that TakeExam has just started typing belongs to this week, so
        // it does not hold the week back.
        if (Exam.TakeExam())
        {
            DialogBox.isTyping = false;
            examEvent.EventStart();
        }
    }

    public void DoProject()
    {
        // Energy is spent before the task runs, so each task costs 5 even when it finishes the
        // project.
        StatusController.ChangeEnergy(-5);
        StatusController.myProject.EventStart();
    }

}
