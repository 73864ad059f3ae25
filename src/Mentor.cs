using UnityEngine;

/// <summary>
/// When the character enters the mentor's office, the dialog box pops up and the Mentor Chat button appears
/// The button allows users to chat with mentor, including inspiring talk, project givings, and teaching.
/// </summary>

public class Mentor : PlaceInteract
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

    public override void GetOut()
    {
        unseenController.DialogBox.SetActive(false);
        buttonController.ClearAllButton();
    }

    /// <summary>
    /// Adds mentor check buttons for topics, a chat button, and an assign button only when no
    /// project is active.
    /// </summary>
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        dialogBox.Run(config.MentorIntro);
        topicList.AddMentorCheckButton();
        buttonController.AddOneButton(()=>MentorChatonClick(), "MentorChat", "Talk with mentor");
        
        if (StatusController.myProject == null)
        {
            buttonController.AddOneButton(()=>AssignProject(), "AssignProjectButton", "Assign project");
        }
    }

    public void MentorChatonClick()
    {
        MentorChat mentorChatEvent = new MentorChat();
        mentorChatEvent.EventStart();
    }

    /// <summary>
    /// Replaces myProject; the button appears only while it is null, so a running project is not
    /// overwritten from here.
    /// </summary>
    public void AssignProject()
    {
        StatusController.ChangeEnergy(-2);
        Debug.Log("assign one task!");
        StatusController.myProject = new Project();
        // The first EventStart only announces the task count, because Project starts with start
        // set to true.
        StatusController.myProject.EventStart();
    }

}
