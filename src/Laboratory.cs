using UnityEngine;

/// <summary>
/// When the character enters the laboratory, the dialog box pops up and the ReadPaper buttons appear
/// The button allows users to read paper, which costs energy but gives a chance to get ideas.
/// the topiclist will accept ideas
/// </summary>

public class Laboratory : PlaceInteract
{
   
    private UnseenManager unseenController;
    private DialogBox dialogBox;
    private TopicList topicList;
    private ButtonController buttonController;
    private GameObject messageBox;

    void Start()
    {
        unseenController = GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox.GetComponent<DialogBox>();
        topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
        messageBox = unseenController.MessageBox;
    }

    /// <summary>
    /// Leaving the lab hides the dialog and clears all buttons.
    /// </summary>
    public override void GetOut()
    {
        unseenController.DialogBox.SetActive(false);
        buttonController.ClearAllButton();
    }

    /// <summary>
    /// Adds Read paper plus develop buttons for topic kinds 0 and 1; kind 2 is left out while
    /// BaseEvent.labRuin is set.
    /// </summary>
    public override void Interact()
    {
        unseenController.DialogBox.SetActive(true);
        dialogBox.Run(config.LaboratoryIntro);
        buttonController.AddOneButton(()=>ReadPaperButtonClick(), "ReadPaper", "Read paper");
        // Show developbuttons for ideas, preliminary and main results
        topicList.AddDevelopButtons(0);
        topicList.AddDevelopButtons(1);

        if(! BaseEvent.labRuin)
        {
            topicList.AddDevelopButtons(2);
        }
        else
        {
            Debug.Log("lab button is banned!");
        }
    }

    /// <summary>
    /// A fresh ReadPaper event is built per click, so no state carries between readings.
    /// </summary>
    public void ReadPaperButtonClick()
    {
        ReadPaper ReadPaperEvent = new ReadPaper();
        ReadPaperEvent.EventStart();
    }


}
