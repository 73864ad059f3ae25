/*
 * These tests drive a game session through the Play helper. Each starts on campus, forces outcomes
 * by setting chance fields on config to 100, 1000 or 0, then acts at a place. They check the
 * resulting UI text or the static state on the controllers. Messages raised during a week queue up
 * and are stepped through with Return. CloseMessages empties the queue so that the next action
 * begins with no message box open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The dormitory, the signboard and what every week does.
/// </summary>
public class WeekTests
{
    [Fact]
    public void DormitorySlacksOffReadsPapersAndOffersADevelopButtonPerIdea()
    {
        Play.Campus();
        // Forcing the lose-game event guarantees that a message waits behind the dialog, so the
        // first Return has something to show.
        config.LoseGamePercentage = 100;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal(config.AfterSlackOff, Play.Text("DialogBox"));
        // One spent week moves the date by seven days. The month-crossing test implies that campus
        // starts on 2024-07-01.
        Assert.Equal("2024-07-08", Play.Text("TimeText"));
        Assert.Equal(53, HopeController.GetHope());
        Assert.InRange(StatusController.GetEnergy(), 58, 64);
        Play.Press(KeyCode.Return);
        Assert.Equal(config.LoseGameEvent, Play.Text("MessageBox"));
        // Clearing the queue here is why the ReadPaper step below leaves no message box shown.
        Play.CloseMessages();
        Play.Spend(Play.Dormitory, "ReadPaper");
        Assert.Equal(config.ReadPaperGetIdea, Play.Text("DialogBox"));
        Assert.False(Play.Shown("MessageBox"));
        // Pressing J opens the idea list, and the first entry must offer development.
        Play.Press(KeyCode.J);
        Assert.StartsWith("Develop Idea:\n", Play.Text("DevelopTopic0"));
    }

    [Fact]
    public void AWeekMovesTheDateAddsExperienceAndShowsItsMessagesOneByOne()
    {
        Play.Campus();
        config.QuarrelPercentage = 100;
        config.QuarrelHard = double.PositiveInfinity;
        // Quarrel and lose-game events are both forced, so two messages queue in that order behind
        // the dialog.
        config.LoseGamePercentage = 100;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal("2024-07-08", Play.Text("TimeText"));
        Assert.Equal("1", Play.Text("experienceVal"));
        // The remaining exam days fall by exactly the week's seven days from config.ExamDate.
        Assert.Equal(config.ExamDate - 7, Exam.RemainExamDays);
        Play.Press(KeyCode.Return);
        Assert.Equal(config.QuarrelEvent, Play.Text("MessageBox"));
        EngineHost.Wait(0.1f);
        Play.Press(KeyCode.Return);
        // At this point the box holds only a leading part of the lose-game text. The next Return
        // shows it in full, and the one after that closes the box.
        Assert.StartsWith(Play.Text("MessageBox"), config.LoseGameEvent);
        Play.Press(KeyCode.Return);
        Assert.Equal(config.LoseGameEvent, Play.Text("MessageBox"));
        Play.Press(KeyCode.Return);
        Assert.False(Play.Shown("MessageBox"));
    }

    [Fact]
    public void SignboardListsTheHintsThatHoldNow()
    {
        const string Intro = "This is a signboard that inform you of what next to do.\n";
        Play.Campus();
        Play.Open(Play.Signboard);
        Assert.Equal(Intro, Play.Text("DialogBox"));
        config.SickPercentage = 100;
        // With a reminder window of 1000 days, the upcoming exam already counts as near, so its
        // hint is listed.
        config.RemindExamDays = 1000;
        Play.Spend(Play.Mentor, "AssignProjectButton");
        Play.CloseMessages();
        Play.Open(Play.Signboard);
        // Hints follow the intro in a fixed order: sickness, then exam, then project.
        Assert.Equal(Intro + "Now you are sick, you'd better take a rest in dorm\n"
            + "You have an upcoming test, please prepare for it diligiently\n"
            + "Maybe you have to finish your project assigned by your mentor, you can be rewarded if you do a good job.\n",
            Play.Text("DialogBox"));
    }

    [Fact]
    public void TheDateRunsAcrossTheEndOfAMonthAndOfAYear()
    {
        Play.Campus();
        string[] dates = Enumerable.Range(1, 27).Select(week =>
        {
            TimeControl.updateTime(7);
            return Play.Text("TimeText");
        }).ToArray();
        // Each entry is one week later than the last, starting from 2024-07-01. Index 3 is day 28,
        // 2024-07-29, and index 4 crosses into August.
        Assert.Equal(new[] { "2024-07-29", "2024-08-05" }, dates[3..5]);
        // Index 25 is day 182, 2024-12-30, and index 26 is day 189, which rolls the year over to
        // 2025-01-06.
        Assert.Equal(new[] { "2024-12-30", "2025-01-06" }, dates[25..27]);
        Assert.Equal(2025, TimeControl.GetTime().GetYear());
    }

    [Fact]
    public void TwentyExperienceGiveALevelAndTwentyAbilityPoints()
    {
        Play.Campus();
        // With 19 experience, one week's single point reaches 20. That converts into level 1,
        // resets experience to 0 and raises available points from 50 to 70.
        StatusController.experience = 19;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal("1", Play.Text("levelVal"));
        Assert.Equal("0", Play.Text("experienceVal"));
        Assert.Equal("Available : 70", Play.Text("StatusBarAvailable"));
    }

    [Fact]
    public void HopeStaysWithinZeroAndAHundredAndFollowsTheEnergyBands()
    {
        Play.Campus();
        // Hope is clamped at 100.
        HopeController.ChangeHope(80);
        Assert.Equal(100, HopeController.GetHope());
        Assert.Equal(config.EnergyInfoDialog0, HopeController.ChangeHopeByEnergy(80));
        Assert.Equal(100, HopeController.GetHope());
        Assert.Equal(config.EnergyInfoDialog1, HopeController.ChangeHopeByEnergy(10));
        Assert.Null(HopeController.ChangeHopeByEnergy(50));
        Assert.Equal(config.EnergyInfoDialog2, HopeController.ChangeHopeByEnergy(3));
        Assert.Equal(config.EnergyInfoDialog3, HopeController.ChangeHopeByEnergy(-5));
        Assert.Equal(config.EnergyInfoDialog4, HopeController.ChangeHopeByEnergy(-20));
        // The bands for energy 80 and 50 cost nothing, while the four lower bands together take 18
        // points, leaving 82.
        Assert.Equal(100 - 1 - 2 - 5 - 10, HopeController.GetHope());
        HopeController.ChangeHope(-200);
        Assert.Equal(0, HopeController.GetHope());
    }

    [Fact]
    public void SicknessTextFollowsTheRankAndTheMonth()
    {
        Play.Campus();
        Assert.Equal(config.SicknessDiscomfort, Sickness.SicknessText(0));
        Assert.Equal(config.SicknessHeat, Sickness.SicknessText(1));
        // Rank 2 may yield either of two texts, so only membership is checked.
        Assert.Contains(Sickness.SicknessText(2), new[] { config.SicknessBrainDeath, config.SicknessTrafficAccident });
        // Adding 98 days to July 1 lands on October 7, where rank 1 reads as a cold instead of
        // heat. Adding 35 more days reaches November 11, where it falls back to discomfort.
        TimeControl.updateTime(98);
        Assert.Equal(10, TimeControl.GetTime().GetMonth());
        Assert.Equal(config.SicknessCold, Sickness.SicknessText(1));
        TimeControl.updateTime(35);
        Assert.Equal(11, TimeControl.GetTime().GetMonth());
        Assert.Equal(config.SicknessDiscomfort, Sickness.SicknessText(1));
    }

    [Fact]
    public void SicknessLastsItsDaysAndIsThenReportedOver()
    {
        Play.Campus();
        config.SickPercentage = 100;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.True(Sickness.issick);
        config.SickPercentage = 0;
        // Dividing by seven and adding one covers any remainder. For example, 10 days gives 2
        // weeks.
        int weeks = Sickness.RemainSickDays / 7 + 1;
        for (int week = 0; week < weeks; week++)
        {
            Play.CloseMessages();
            Assert.True(Sickness.issick);
            Play.Spend(Play.Dormitory, "SlackOff");
        }
        Assert.False(Sickness.issick);
        // After recovery, the recovery message is the only one in the queue.
        Assert.Equal(new object[] { config.SicknessRecovery }, BaseEvent.MessageQueue.ToArray());
    }

    [Fact]
    public void ARuinedLabHidesExperimentsUntilItIsRepaired()
    {
        Play.Campus();
        Play.MajorResult();
        // A percentage above 100 still forces the ruin.
        config.LabRuinPercentage = 1000;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal(new object[] { config.LabRuinEvent }, BaseEvent.MessageQueue.ToArray());
        config.LabRuinPercentage = 0;
        Play.CloseMessages();
        Play.Open(Play.Laboratory);
        Assert.False(Play.Shown("DevelopTopic0"));
        // The loop stops as soon as the lab is repaired, with four weeks as the limit.
        for (int week = 0; week < 4 && BaseEvent.labRuin; week++)
        {
            Play.Spend(Play.Dormitory, "SlackOff");
            Play.CloseMessages();
        }
        Assert.False(BaseEvent.labRuin);
        Play.Open(Play.Laboratory);
        Assert.StartsWith("Do Experiment: (Figure Number: 0)\n", Play.Text("DevelopTopic0"));
    }

    [Fact]
    public void AnIdeaIsLostWhenItsLifetimeRunsOut()
    {
        Play.Campus();
        Play.Spend(Play.Laboratory, "ReadPaper");
        TopicList topicList = GameObject.Find("TopicList").GetComponent<TopicList>();
        // 112 decrements still leave the idea alive, and one idea remains after the week. Sixty
        // more decrements exhaust it, so the next week reports zero ideas and queues the robbery
        // message.
        for (int week = 0; week < 112; week++)
        {
            topicList.IdeaPeriodDecent();
        }
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal("x1", Play.Text("ideaVal"));
        for (int week = 0; week < 60; week++)
        {
            topicList.IdeaPeriodDecent();
        }
        Play.CloseMessages();
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal("x0", Play.Text("ideaVal"));
        Play.Press(KeyCode.Return);
        Assert.Equal(config.IdeaRobbery, Play.Text("MessageBox"));
    }
}
