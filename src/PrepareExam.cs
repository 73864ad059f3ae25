/*
 * Weekly event that adds 8 to exam preparation at a cost of 2 hope and 5 to 10 energy, then shows
 * the preparation text.
 */
using UnityEngine;

public class PrepareExam : BaseEvent
{
    public override void Action()
    {
        Exam.PrepareExam();
        HopeController.ChangeHope(-2);
        StatusController.ChangeEnergy(-Random.Range(5, 11));
        dialogBox.GetComponent<DialogBox>().Run(config.PrepareExam);
    }
}
