/*
 * Weekly sickness roll and recovery. While healthy, each UpdateSickStatus has a 5% chance to pick
 * a severity, apply its energy and hope loss, and enqueue a text chosen by severity and month.
 * While sick, the remaining days count down by 7, and a recovery message is enqueued once they are
 * no longer above zero.
 */
using UnityEngine;
public class Sickness
{
    public static int rank;
    public static int RemainSickDays;
    public static bool issick = false;
    public Sickness()
    {

    }
    public static int JudgeSick()
    {
        if (UnityEngine.Random.Range(0, 100) < config.SickPercentage)
        {
            int probility = UnityEngine.Random.Range(0, 100);
            // Draws 0–99: 0–69 is mild (70%), 70–98 moderate (29%), 99 severe (1%).
            if (probility < 70)
            {
                rank = 0;
                StatusController.ChangeEnergy(-15);
                HopeController.ChangeHope(-2);
                // Seven days count down to 0 at the next update, and recovery is announced the
                // update after that.
                RemainSickDays = 7;
            }
            else if (probility >= 70 && probility < 99)
            {
                rank = 1;
                StatusController.ChangeEnergy(-40);
                HopeController.ChangeHope(-5);
                RemainSickDays = 21;
            }
            else
            {
                rank = 2;
                StatusController.ChangeEnergy(-100);
                HopeController.ChangeHope(-20);
                RemainSickDays = 35;
            }
            return rank;
        }
        // −1 means no sickness this week; UpdateSickStatus checks for it.
        return -1;
    }

    public static string SicknessText(int rank)
    {
        int month = TimeControl.GetTime().GetMonth();
        switch (rank)
        {
            case 0: return config.SicknessDiscomfort;
            case 1:
                // Months 4–5 and 9–10 give a cold and months 6–8 give heat; any other month gives
                // general discomfort.
                if (month >= 4 && month <= 5 || month >= 9 && month < 11)
                    return config.SicknessCold;
                if (month >= 6 && month <= 8)
                    return config.SicknessHeat;
                return config.SicknessDiscomfort;
            case 2:
                // The two severe texts are equally likely.
                if (UnityEngine.Random.Range(0, 100) < 50)
                {
                    return config.SicknessBrainDeath;
                }
                else
                    return config.SicknessTrafficAccident;
            default: return "unknown error";
        }
    }

    public static void UpdateSickStatus()
    {
        if (issick == false)
        {
            int rank = JudgeSick();
            if (rank != -1)
            {
                issick = true;
                string message = SicknessText(rank);
                BaseEvent.MessageQueue.Enqueue(message);
            }
        }
        else
        {
            if (RemainSickDays > 0)
            {
                RemainSickDays = RemainSickDays - 7;
            }
            else
            {
                issick = false;
                BaseEvent.MessageQueue.Enqueue(config.SicknessRecovery);
            }


        }
    }
}
