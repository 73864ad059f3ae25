/*
 * Weekly event costing 15 to 20 energy, since Random.Range excludes its upper bound.
 */
using UnityEngine;
public class ExamEvent : BaseEvent
{
    public override void Action()
    {
        StatusController.ChangeEnergy(-Random.Range(15,21));
    }
}
