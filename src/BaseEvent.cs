/*
 * Base class for weekly player actions: a subclass supplies Action, and EventStart wraps it in one
 * simulated week. EventStart does nothing while the dialog box is still typing. Otherwise it
 * clears the choice buttons, runs Action, advances time by seven days, updates exam, sickness and
 * topic state, then rolls the random weekly events. These include a shower idea, lab damage, a
 * quarrel, an experiment idea and a lost game. All of these, and the static Exam and Sickness
 * updates, add texts to the shared static MessageQueue, which goes to the message box at the end
 * if it is not empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public abstract class BaseEvent
{
    /// <summary>
    /// Shared by every event and by the static Exam and Sickness classes. The default constructor
    /// replaces it with a new empty queue, so a BaseEvent must be built before those classes
    /// enqueue, and each such event collects only its own week's messages.
    /// </summary>
    public static Queue MessageQueue;

    GameObject messageBox;
    protected GameObject dialogBox;
    protected StatusController statusController;
    protected TopicList topicListScript;
    protected ButtonController buttonController;
    public static bool labRuin = false;
    /// <summary>
    /// Counts down by 7 per EventStart while labRuin is set; recovery is announced in the first
    /// week it is no longer above zero.
    /// </summary>
    public static int labRuinRemainDays = 0;
    public static bool doExperiment = false;
    public static bool slackoff = false;

    public abstract void Action();

    /// <summary>
    /// Finds scene objects by name, so UnseenManager, TopicList and ButtonController must exist and
    /// be active when an event is created.
    /// </summary>
    public BaseEvent()
    {
        UnseenManager unseenController = GameObject.Find("UnseenManager").GetComponent<UnseenManager>();
        dialogBox = unseenController.DialogBox;
        messageBox = unseenController.MessageBox;
        statusController = unseenController.StatusBar.GetComponent<StatusController>();
        topicListScript = GameObject.Find("TopicList").GetComponent<TopicList>();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
        MessageQueue = new Queue();
    }

    /// <summary>
    /// Sets only dialogBox and topicListScript; messageBox, statusController, buttonController and
    /// MessageQueue are not assigned here.
    /// </summary>
    public BaseEvent(GameObject DialogBox)
    {
        this.dialogBox = DialogBox;
        topicListScript = GameObject.Find("TopicList").GetComponent<TopicList>();
    }

    public void EventStart()
    {
        Debug.Log("isTyping" + DialogBox.isTyping);
        // The flag is set by DialogBox.Run and cleared when the text finishes or is skipped, so a
        // click during typing cannot start another week.
        if (DialogBox.isTyping == true)
        {
            return;
        }
        // Old choice buttons are removed before Action, so the week's dialog starts without the
        // previous location's options.
        buttonController.ClearAllButton();
        Action();
        Debug.Log("General event starts!");
        StatusController.experience++;
        // Time moves 7 days per event, matching the 7-day steps of the exam, sickness and lab
        // countdowns.
        TimeControl.updateTime(7);
        Exam.UpdateExamStatus();
        Sickness.UpdateSickStatus();
        TopicList topicListScript = GameObject.Find("TopicList").GetComponent<TopicList>();
        topicListScript.IdeaPeriodDecent();
        topicListScript.GetNegativeIdea();
        topicListScript.PaperSubmitPeriodDecent();
        string changeHopeString = HopeController.ChangeHopeByEnergy(StatusController.GetEnergy());
        if (changeHopeString != null)
        {
            Debug.Log(changeHopeString);
        }
        
        shower();
        // A week either counts down existing lab damage or may roll new damage, never both.
        if (labRuin == true)
        {
            if (labRuinRemainDays > 0)
            {
                Debug.Log("Lab is ruined! Remains " + labRuinRemainDays);
                labRuinRemainDays = labRuinRemainDays - 7;
            }
            else
            {
                MessageQueue.Enqueue(config.LabRecovery);
                labRuin = false;
                Debug.Log("Lab recovery!");
            }


        }
        else
        {
            LabRuin();
        }
        Quarrel();
        // doExperiment and slackoff are one-shot: this week's EventStart consumes and clears each
        // one.
        if (doExperiment == true)
        {
            ExperimentIdea();
            doExperiment = false;
        }
        // Dormitory sets this flag just before starting its slack-off event, so only that action
        // can lead to the lost-game roll.
        if (slackoff == true) {
            slackoff = false;
            LoseGame();
        }
        // The message box is opened only when some step queued a text this week.
        if (MessageQueue.Count != 0)
        {
            messageBox.SetActive(true);
            messageBox.GetComponent<MessageBox>().Run(MessageQueue);
        }
    }
    public void shower()
    {
        // The chance in percent is ShowerMaxPercentage·exp(−AbilityDotWeight/ShowerHard). With a
        // dot product of 0, p is 5; Random.Range(0, 100) returns an int 0–99, so 0–4 pass, a 5%
        // chance. At 1, p ≈ 1.84 and only 0 and 1 pass, 2%.
        double x = -StatusController.AbilityDotWeight(config.ShowerWeight) / config.ShowerHard;
        double p = config.ShowerMaxPercentage * Mathf.Exp((float)x);
        Debug.Log("shower p: " + p);
        if (UnityEngine.Random.Range(0, 100) < p)
        {
            Debug.Log("shower event: create idae success.");
            topicListScript.AddTopic();
            MessageQueue.Enqueue(config.ShowerIdeaEvent);
            HopeController.ChangeHope(2);
        }
    }
    public void LabRuin()
    {
        double x = -StatusController.AbilityDotWeight(config.LabRuinWeight) / config.LabRuinHard;
        double p = config.LabRuinPercentage * Mathf.Exp((float)x);
        Debug.Log("lab ruin p: " + p);
        if (UnityEngine.Random.Range(0, 100) < p)
        {
            labRuin = true;
            // Int Random.Range excludes the upper bound, so this is 7 or 14. A 7 counts down to 0
            // the next week, and recovery is announced the week after.
            labRuinRemainDays = UnityEngine.Random.Range(1, 3) * 7;
            MessageQueue.Enqueue(config.LabRuinEvent);
        }
    }
    public void Quarrel()
    {
        // Same form as the shower roll: a higher ability score lowers the chance of this loss of 1
        // hope and 2 energy.
        double x = -StatusController.AbilityDotWeight(config.QuarrelWeight) / config.QuarrelHard;
        double p = config.QuarrelPercentage * Mathf.Exp((float)x);
        Debug.Log("lab ruin p: " + p);
        if (UnityEngine.Random.Range(0, 100) < p)
        {
            Debug.Log("Quarrel!");
            HopeController.ChangeHope(-1);
            StatusController.ChangeEnergy(-2);
            MessageQueue.Enqueue(config.QuarrelEvent);
        }
    }
    public void ExperimentIdea()
    {
        double x = -StatusController.AbilityDotWeight(config.ExperimentIdeaWeight) / config.ExperimentIdeaHard;
        double p = config.ExperimentIdeaPercentage * Mathf.Exp((float)x);
        Debug.Log("lab ruin p: " + p);
        if (UnityEngine.Random.Range(0, 100) < p)
        {
            Debug.Log("ExperimentIdea!");
            topicListScript.AddTopic();
            MessageQueue.Enqueue(config.ExperimentIdeaEvent);
            HopeController.ChangeHope(2);
        }
    }

    public void LoseGame()
    {
        // A flat 5% with no ability term.
        if (UnityEngine.Random.Range(0, 100) < config.LoseGamePercentage)
        {
            Debug.Log("LossGame!");
            MessageQueue.Enqueue(config.LoseGameEvent);
            HopeController.ChangeHope(-2);
        }
    }
}
