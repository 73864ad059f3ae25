/*
 * Weekly event whose action develops the given topic; the two-argument form goes through the
 * lighter base constructor.
 */
using UnityEngine;

public class DevelopTopicEvent : BaseEvent
{
    Topic topic;
    public DevelopTopicEvent(Topic myTopic)
    {
        topic = myTopic;
    }

    public DevelopTopicEvent(GameObject DialogBox, Topic myTopic) : base(DialogBox)
    {
        topic = myTopic;
    }

    public override void Action()
    {
        Debug.Log("DevelopTopicEvent");
        topic.DevelopTopic();
    }
}
