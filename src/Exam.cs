/*
 * Static state machine for the qualifying exam. A day countdown drops by 7 on each
 * UpdateExamStatus, and reminders and an exam-now notice go onto BaseEvent.MessageQueue. TakeExam
 * works only while the count is between 0 and −6. PassExam moves from 0 to 1 on a pass or to −1 on
 * a first failure, which restarts the countdown for a make-up exam; a second failure shows the
 * drop-out text.
 */
using UnityEngine;
public class Exam
{
    public static int PassExam = 0;

    /// <summary>
    /// Looked up at each use, so it is the DialogBox of the scene loaded now.
    /// </summary>
    static GameObject dialogBox { get { return GameObject.Find("UnseenManager").GetComponent<UnseenManager>().DialogBox; } }

    public static bool hasRemindedExam = false;
    public static bool hasExamed = false;
    public static int RemainExamDays = config.ExamDate;  // for first exam, will change for the second exam
    /// <summary>
    /// Grows by 8 per preparation and decays by 5% each week; the pass chance is this value plus
    /// 10.
    /// </summary>
    private static double ExamPrepareEfficiency = 0;
    static int SupplementaryExamDays = config.MakeUpExamDate;
    public static void RemindExam()
    {
        // Starting from 380, the first value under 120 is 114, after 38 weekly steps. The reminder
        // shows once per countdown.
        if (RemainExamDays < config.RemindExamDays && hasRemindedExam == false)
        {
            BaseEvent.MessageQueue.Enqueue(config.RemindExam);
            Debug.Log("It's time to prepare exam " + RemainExamDays);
            hasRemindedExam = true;
        }
        if (RemainExamDays <= 0 && hasExamed == false)
        {
            BaseEvent.MessageQueue.Enqueue(config.ExamNow);
            Debug.Log("You have exam this week");

        }
    }

    public static void ExamFail()
    {
        if (PassExam == 0) // for first exam
        {
            Debug.Log("exam fail!");
            dialogBox.GetComponent<DialogBox>().Run(config.FailExam1);
            // The make-up countdown starts from the copied MakeUpExamDate; resetting the flags
            // lets the reminder and exam notice fire again for it.
            RemainExamDays = SupplementaryExamDays;
            PassExam = -1;
            hasExamed = false;
            hasRemindedExam = false;
        }
        else if (PassExam == -1) // for second exam
        {
            dialogBox.GetComponent<DialogBox>().Run(config.FailExam2);
            hasExamed = true;
            Debug.Log("drop out for exam failed again");
        }
        else
        {
            Debug.Log("ExamFail error");
        }
    }

    public static void PrepareExam()
    {
        ExamPrepareEfficiency = ExamPrepareEfficiency + 8;
    }

    public static void PrepareExamWaitWeek()
    {
        ExamPrepareEfficiency = ExamPrepareEfficiency * 0.95;
    }

    public static double GetPassExamPercentage()
    {
        return ExamPrepareEfficiency + 10;
    }

    public static void UpdateExamStatus()
    {
        // After a pass, both the countdown and the preparation decay stop.
        if (PassExam != 1)
        {
            PrepareExamWaitWeek();
            RemainExamDays = RemainExamDays - 7;
        }

        // The exam can be taken only in the week where the day count is between −6 and 0. Letting
        // it slip past without sitting it counts as a failure.
        if (RemainExamDays <= -7 && hasExamed == false)
        {
            Debug.Log("You forget to take exam");
            ExamFail();
        }
        else
        {
            RemindExam();

        }
        Debug.Log("RemainExamDays " + RemainExamDays + " hasExamed: " + hasExamed + " hasExamed: " + hasRemindedExam);

    }

    public static bool TakeExam()
    {
        // From 380 the window is reached on the 55th update, at −5; from 195 it is reached on the
        // 28th update, at −1.
        if (hasExamed == false && RemainExamDays <= 0 && RemainExamDays > -7)
        {
            hasExamed = true;
            // Example: one preparation in a week gives 8, which that week's update decays to 7.6.
            // The chance is then 17.6, so draws 0–17 pass, 18%.
            if (Random.Range(0, 100) < GetPassExamPercentage())
            {
                PassExam = 1;
                dialogBox.GetComponent<DialogBox>().Run(config.PassExam1);
                HopeController.ChangeHope(10);
            }
            else {
                ExamFail();
            }
            return true;
        }
        else
        {
            dialogBox.GetComponent<DialogBox>().Run("It's not time for the exam yet.\n");
            return false;
        }
    }
}
