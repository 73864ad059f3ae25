/*
 * Weekly event giving 5 hope and 8 to 14 energy, then showing the slack-off text.
 */
using UnityEngine;
public class SlackOff : BaseEvent
{
    public override void Action()
    {
        HopeController.ChangeHope(5);
        StatusController.ChangeEnergy(Random.Range(8, 15));
        dialogBox.GetComponent<DialogBox>().Run(config.AfterSlackOff);
    }

}
