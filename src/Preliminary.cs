/*
 * Each DevelopPre call is one attempt at a preliminary result, with a chance that climbs toward
 * DevelopPreMaxPercentage as attempts grow. There is no quality gate or give-up limit. The attempt
 * count is never reset, so later results start with a higher chance.
 */
using UnityEngine;

public class Preliminary 
{
    int DevelopTimes;
    GameObject dialogBox;

    public Preliminary() 
    {
        DevelopTimes = 0;
        UnseenManager unseenController = 
            GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox;
    }  

    // 0: develop fail!   1: develop success!   two ways to make main result
    public int DevelopPre()
    {
        DevelopTimes += 1;

        // the result is related to students ability
        double xval = -DevelopTimes * DevelopTimes / config.DevelopPreHard * StatusController.AbilityDotWeight(config.DevelopPreWeight);        
        double p = config.DevelopPreMaxPercentage * (1 - Mathf.Exp((float)xval));
        Debug.Log("p: " + p);
        StatusController.ChangeEnergy(-Random.Range(3,8));
        if(Random.Range(0,100) < p)
        {
            Debug.Log("develop preliminary success to " + DevelopTimes);
            HopeController.ChangeHope(8);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopPreSuccess);
            return 1;
        }
        else 
        {
            Debug.Log("develop preliminary fail to " + DevelopTimes);
            // Integer division: attempts one and two cost no hope, and attempts three to five cost
            // one.
            HopeController.ChangeHope(-DevelopTimes/3);
            dialogBox.GetComponent<DialogBox>().Run(config.DevelopPreFail);
            return 0;
        }
    }
}
