/*
 * The idea's hidden quality is drawn once, at construction. Each DevelopIdea call is one attempt
 * whose chance rises with the attempt count and the weighted abilities. Only a good idea can
 * succeed, so a bad one keeps failing until DevelopIdeaMaxTimes forces a give-up.
 */
using UnityEngine;

public class Idea 
{
    private bool quality;
    int DevelopTimes;
    GameObject dialogBox;
    public Idea()
    {
        // init, decide whether it is a good idea or a bad idea
        UnseenManager unseenController = 
            GameObject.Find("UnseenManager").GetComponent<UnseenManager>();    
        dialogBox = unseenController.DialogBox;
        DevelopTimes = 0;
        
        if(Random.Range(0,100) < config.GoodIdeaPercentage)
        {
            quality = true;
        }
        else 
        {
            quality = false;
        }
    }

    public bool GetIdeaQuality()
    {
        return quality;
    }


    // 0: develop fail!   1: develop success!   -1: give up!
    public int DevelopIdea()
    {
        DevelopTimes += 1;

        // p is the maximum times one minus e to the power of minus attempts squared over hardness
        // times weight, so it climbs from near zero toward DevelopIdeaMaxPercentage as attempts
        // add up.
        double xval = -DevelopTimes * DevelopTimes / config.DevelopIdeaHard * StatusController.AbilityDotWeight(config.DevelopIdeaWeight);        
        double p = config.DevelopIdeaMaxPercentage * (1 - Mathf.Exp((float)xval));
        // this method will make the rate more reasonable

        Debug.Log("p: " + p);


        StatusController.ChangeEnergy(-Random.Range(2,6));
        // Success is tested before the give-up limit, so a good idea that succeeds on the last
        // allowed attempt still returns 1.
        if(quality && Random.Range(0, 100) < p)
        {
            Debug.Log("develop idea success to " + DevelopTimes);
            HopeController.ChangeHope(15);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopIdeaSuccess);
            return 1;
        }
        if(DevelopTimes >= config.DevelopIdeaMaxTimes)
        {
            HopeController.ChangeHope(-10);
            Debug.Log("develop idea give up");
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopIdeaGiveUp);
            return -1;
        }
        else
        {
            // Integer division: attempts one and two cost no hope, and attempts three to five cost
            // one.
            HopeController.ChangeHope(-DevelopTimes/3);
            Debug.Log("develop idea fail to " + DevelopTimes);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopIdeaFail);
            return 0;
        }
    }    
}
