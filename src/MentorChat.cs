/*
 * One chat costs 2 or 3 energy and succeeds with a fixed chance set by the weighted abilities.
 * Success adds a topic and 5 hope; failure takes 1 hope.
 */
using UnityEngine;

/// <summary>
/// addTopic and give Idea!
/// </summary>

public class MentorChat : BaseEvent
{
    public override void Action()
    {
        double xval = -1d / config.MentorChatHard * StatusController.AbilityDotWeight(config.MentorChatWeight);
        double p = config.MentorChatMaxPercentage * (1 - Mathf.Exp((float)xval));
        bool getIdea = Random.Range(0, 100) < p;
        StatusController.ChangeEnergy(-Random.Range(2,4));
        if (getIdea)
        {
            HopeController.ChangeHope(5);
            topicListScript.AddTopic();
            dialogBox.GetComponent<DialogBox>().Run(config.MentorChatGetIdea);
        }
        else
        {
            HopeController.ChangeHope(-1);
            dialogBox.GetComponent<DialogBox>().Run(config.MentorCharGetNothing);
        }
    }
}
