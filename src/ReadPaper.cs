/*
 * Reading a paper costs 2 or 3 energy and finds an idea with a fixed chance set by the weighted
 * abilities. Success adds a topic and 5 hope; failure takes 1 hope.
 */
using System;
using UnityEngine;

public class ReadPaper : BaseEvent
{
    public override void Action()
    {
        double xval = -1d / config.ReadPaperHard * StatusController.AbilityDotWeight(config.ReadPaperWeight);
        double p = config.ReadPaperMaxPercentage * (1 - Mathf.Exp((float)xval));
        Debug.Log("read paper p: " + p);
        // Random is qualified here because System also defines a Random class.
        bool getIdea = UnityEngine.Random.Range(0, 100) < p ;
        StatusController.ChangeEnergy(-UnityEngine.Random.Range(2,4));
        if(getIdea)
        {
            HopeController.ChangeHope(5);
            topicListScript.AddTopic();
            dialogBox.GetComponent<DialogBox>().Run(config.ReadPaperGetIdea);
        }
        else
        {
            HopeController.ChangeHope(-1);
            dialogBox.GetComponent<DialogBox>().Run(config.ReadPaperGetNothing);
        }
    }
}
