/*
 * A submission desk the player can interact with. Entering shows the submission intro in the
 * shared dialog box and adds a submit button for each topic at status 2. Leaving hides the box and
 * clears all buttons.
 */
using UnityEngine;

public class SubmitPapaerPlace : PlaceInteract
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
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        dialogBox.Run(config.SubmitPaperPlaceIntro);
        topicList.AddSubmitButton(2); //enable submiting button
    }
    public override void GetOut()
    {
        Debug.Log("GetOut");
        unseenController.DialogBox.SetActive(false);
        // Removes the submit buttons added in Interact.
        buttonController.ClearAllButton();
    }
}
