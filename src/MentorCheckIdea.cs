/*
 * The mentor must first understand the topic, with a chance set only by the weighted abilities. If
 * so, the dialog reveals whether the idea is good and hope moves by 2 either way; otherwise hope
 * drops by 5. Either path costs 2 to 5 energy.
 */
using UnityEngine;

/// <summary>
/// Mentor checks whether an idea is good
/// </summary>
public class MentorCheckIdea : BaseEvent
{
    private Topic topic;

    public MentorCheckIdea(Topic myTopic)
    {
        topic = myTopic;
    }

    /// <summary>
    /// This overload passes a dialog box to the BaseEvent constructor; the other overload uses
    /// BaseEvent's parameterless one.
    /// </summary>
    public MentorCheckIdea(GameObject DialogBox, Topic myTopic) : base(DialogBox)
    {
        topic = myTopic;
    }

    public override void Action()
    {
        double xval = -1d/config.MentorUnderstandHard * StatusController.AbilityDotWeight(config.MentorUnderstandWeight);
        double p = config.MentorUnderstandMaxPercentage * (1 - Mathf.Exp((float)xval));
        Debug.Log("mentor understand p: " + p);
        bool understand = Random.Range(0, 100) < p;
        StatusController.ChangeEnergy(-Random.Range(2,6));
        if (understand)
        {
            if (topic.GetIdeaQuality())
            {
                dialogBox.GetComponent<DialogBox>().Run(config.MentorCheckGoodIdea);
                HopeController.ChangeHope(2);
            }
            else
            {
                dialogBox.GetComponent<DialogBox>().Run(config.MentorCheckBadIdea);
                HopeController.ChangeHope(-2);
            }
        }
        else
        {
            dialogBox.GetComponent<DialogBox>().Run(config.MentorDoNotKnow);
            HopeController.ChangeHope(-5);
        }
    }
}
