/*
 * Covers the research loop: reading papers for ideas, developing a topic up to an experiment, the
 * mentor's checks and projects, the exam calendar and paper submission. After Play.Campus, each
 * test sets config rates or hardness values to extremes such as 0, 100 or 1e-9, so that random
 * outcomes go one way. Play.Spend spends one week at a place with one button, and
 * Play.CloseMessages clears weekly messages between weeks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The laboratory, the topics, the mentor, the exam spot and the submission place.
/// </summary>
public class ResearchTests
{
    [Fact]
    public void LaboratoryReadsPapersForIdeasWithGeneratedTopicNames()
    {
        Play.Campus();
        Play.Spend(Play.Laboratory, "ReadPaper");
        // This relies on the first reading yielding an idea at the default rates.
        Assert.Equal(config.ReadPaperGetIdea, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("ideaVal"));
        // J reopens the laboratory, so its topic button, named after the new idea, is shown.
        Play.Press(KeyCode.J);
        Assert.Matches("^Develop Idea:\n.+ Base on (FNN|LLM|RNN|LSTM|RBF|CNN)$", Play.Text("DevelopTopic0"));
        // A read rate of 0 makes the next reading yield nothing, so the idea count stays at 1.
        config.ReadPaperMaxPercentage = 0;
        Play.Press(KeyCode.Space);
        Play.Click("ReadPaper");
        Play.Press(KeyCode.Space);
        Assert.Equal(config.ReadPaperGetNothing, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("ideaVal"));
    }

    [Fact]
    public void ATopicGrowsFromIdeaToPreliminaryToMajorResultWithFigures()
    {
        Play.Campus();
        // A 100 percent good-idea rate and near-zero hardness make every development step succeed.
        config.GoodIdeaPercentage = 100;
        config.DevelopIdeaHard = 1e-9;
        config.DevelopPreHard = 1e-9;
        config.DevelopMajorHard = 1e-9;
        Play.Spend(Play.Laboratory, "ReadPaper");
        Play.Spend(Play.Laboratory, "DevelopTopic0");
        Assert.Equal(config.DevelopIdeaSuccess, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("preliminaryVal"));
        Play.Press(KeyCode.J);
        Assert.StartsWith("Develop Result:\n", Play.Text("DevelopTopic0"));
        Play.Press(KeyCode.Space);
        Play.Click("DevelopTopic0");
        Play.Press(KeyCode.Space);
        Assert.Equal(config.DevelopPreSuccess, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("majorVal"));
        Play.Spend(Play.Laboratory, "DevelopTopic0");
        Assert.Equal(config.DevelopMajorSuccess, Play.Text("DialogBox"));
        Play.Press(KeyCode.J);
        Assert.StartsWith("Do Experiment: (Figure Number: 1)\n", Play.Text("DevelopTopic0"));
    }

    [Fact]
    public void ABadIdeaFailsUntilItIsGivenUpAfterTheLastTry()
    {
        Play.Campus();
        config.GoodIdeaPercentage = 0;
        config.DevelopIdeaHard = 1e-9;
        // With two tries allowed, the first failure keeps the bad idea and the second gives it up,
        // taking the idea count to 0.
        config.DevelopIdeaMaxTimes = 2;
        Play.Spend(Play.Laboratory, "ReadPaper");
        Play.Spend(Play.Laboratory, "DevelopTopic0");
        Assert.Equal(config.DevelopIdeaFail, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("ideaVal"));
        Play.Spend(Play.Laboratory, "DevelopTopic0");
        Assert.Equal(config.DevelopIdeaGiveUp, Play.Text("DialogBox"));
        Assert.Equal("x0", Play.Text("ideaVal"));
    }

    [Fact]
    public void MentorDropsABadIdeaTalksUpAnIdeaAndAssignsAProject()
    {
        Play.Campus();
        // A good-idea rate of 0 makes the idea from the chat bad, so the mentor check drops it.
        config.GoodIdeaPercentage = 0;
        Play.Spend(Play.Mentor, "MentorChat");
        Assert.Equal(config.MentorChatGetIdea, Play.Text("DialogBox"));
        Assert.Equal("x1", Play.Text("ideaVal"));
        Play.Spend(Play.Mentor, "MentorCheck0");
        Assert.Equal(config.MentorCheckBadIdea, Play.Text("DialogBox"));
        Assert.Equal("x0", Play.Text("ideaVal"));
        Play.Spend(Play.Mentor, "AssignProjectButton");
        Assert.Matches("^You have received this project! \n In order to complete the project, you need to do [3-7] tasks!$", Play.Text("DialogBox"));
        Play.Press(KeyCode.J);
        Assert.False(Play.Shown("AssignProjectButton"));
    }

    [Fact]
    public void MentorKeepsAGoodIdeaOrMayNotUnderstandIt()
    {
        Play.Campus();
        config.GoodIdeaPercentage = 100;
        Play.Spend(Play.Mentor, "MentorChat");
        int hope = HopeController.GetHope();
        Play.Spend(Play.Mentor, "MentorCheck0");
        Assert.Equal(config.MentorCheckGoodIdea, Play.Text("DialogBox"));
        // A kept good idea raises hope by 2; a check the mentor does not understand then costs 5,
        // ending 3 below the start, and the idea stays.
        Assert.Equal(hope + 2, HopeController.GetHope());
        config.MentorUnderstandMaxPercentage = 0;
        Play.Spend(Play.Mentor, "MentorCheck0");
        Assert.Equal(config.MentorDoNotKnow, Play.Text("DialogBox"));
        Assert.Equal(hope - 3, HopeController.GetHope());
        Assert.Equal("x1", Play.Text("ideaVal"));
    }

    [Fact]
    public void ExamSpotTellsItIsTooEarlyAndAPreparedStudentPassesInTheExamWeek()
    {
        Play.Campus();
        Play.Spend(Play.ExamSpot, "Exam");
        Assert.Equal("It's not time for the exam yet.\n", Play.Text("DialogBox"));
        Assert.Equal(0, StatusController.experience);
        // 126 days, 18 weeks of 7, so the 18 preparation weeks bring the calendar to the exam
        // week.
        Exam.RemainExamDays = 18 * 7;
        for (int week = 0; week < 18; week++)
        {
            Play.Spend(Play.ExamSpot, "PrepareExam");
            Play.CloseMessages();
        }
        Assert.Equal(config.PrepareExam, Play.Text("DialogBox"));
        int energy = StatusController.GetEnergy(), experience = StatusController.experience;
        Play.Spend(Play.ExamSpot, "Exam");
        Assert.Equal(config.PassExam1, Play.Text("DialogBox"));
        Assert.Equal(1, Exam.PassExam);
        Assert.Equal("2024-11-11", Play.Text("TimeText"));
        // The exam costs 15 to 20 energy and gives one experience point.
        Assert.InRange(StatusController.GetEnergy(), energy - 20, energy - 15);
        Assert.Equal(experience + 1, StatusController.experience);
    }

    [Fact]
    public void AForgottenExamFailsThenTheMakeUpIsForgottenAndNoExamIsLeft()
    {
        Play.Campus();
        // With 7 days left, one week puts the exam reminder into the message queue.
        Exam.RemainExamDays = 7;
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Contains(config.ExamNow, BaseEvent.MessageQueue.ToArray());
        Play.CloseMessages();
        // Spending the exam week in the dormitory misses the exam: it fails, PassExam becomes -1,
        // the days reset to the make-up date and the reminder flag is cleared.
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal(config.FailExam1, Play.Text("DialogBox"));
        Assert.Equal(-1, Exam.PassExam);
        Assert.Equal(config.MakeUpExamDate, Exam.RemainExamDays);
        Assert.False(Exam.hasRemindedExam);
        // The make-up is brought one week away and missed the same way.
        Exam.RemainExamDays = 7;
        Play.CloseMessages();
        Play.Spend(Play.Dormitory, "SlackOff");
        Play.CloseMessages();
        Play.Spend(Play.Dormitory, "SlackOff");
        Assert.Equal(config.FailExam2, Play.Text("DialogBox"));
        Exam.RemainExamDays = 0;
        Play.Spend(Play.ExamSpot, "Exam");
        Assert.Equal("It's not time for the exam yet.\n", Play.Text("DialogBox"));
    }

    [Fact]
    public void DoTaskWorksThroughTheProjectAndFinishingItGivesHope()
    {
        Play.Campus();
        Play.Spend(Play.Mentor, "AssignProjectButton");
        int tasks = StatusController.myProject.getProdecure();
        // LoseGamePercentage is 100 for one dormitory week, what that week brings is closed with
        // two Returns, and the rate goes back to 0 before the task loop.
        config.LoseGamePercentage = 100;
        Play.Spend(Play.Dormitory, "SlackOff");
        Play.Press(KeyCode.Return);
        Play.Press(KeyCode.Return);
        config.LoseGamePercentage = 0;
        // Does every task but the last: the button counts the tasks left including the one about
        // to be done, the dialog those left after it, and no message box comes up.
        for (int done = 1; done < tasks; done++)
        {
            Play.Open(Play.ExamSpot);
            Assert.Equal("Do Task " + (tasks - done + 1), Play.Text("DoProject"));
            Play.Click("DoProject");
            Play.Press(KeyCode.Space);
            Assert.Equal("There are " + (tasks - done) + " more tasks you need to do!", Play.Text("DialogBox"));
            Assert.Null(Play.Text("MessageBox"));
        }
        // Sets energy to exactly 60 by adding the difference, for example 42 plus 18, so the last
        // task starts from a known level.
        StatusController.ChangeEnergy(60 - StatusController.GetEnergy());
        int hope = HopeController.GetHope();
        Play.Spend(Play.ExamSpot, "DoProject");
        Assert.Equal("Great! You have finished the project!", Play.Text("DialogBox"));
        // Finishing gives 15 hope, clears the project and removes the DoProject button.
        Assert.Equal(hope + 15, HopeController.GetHope());
        Assert.Null(StatusController.myProject);
        Play.Press(KeyCode.J);
        Assert.False(Play.Shown("DoProject"));
    }

    /// <summary>
    /// Submits the major result and spends five weeks in the dormitory; returns how often each
    /// outcome was announced.
    /// </summary>
    static (int accepted, int rejected) SubmitAndWait()
    {
        Play.MajorResult();
        // MajorResult lowers only the idea and preliminary hardness, so the major one is lowered
        // here for the experiment step.
        config.DevelopMajorHard = 1e-9;
        Play.Spend(Play.Laboratory, "DevelopTopic0");
        Play.Spend(Play.SubmitPlace, "SubmitTopic0");
        Assert.Equal(config.SubmitPaper, Play.Text("DialogBox"));
        int accepted = 0, rejected = 0;
        // Counts outcome messages week by week; the running total is 0 after the first week and 1
        // from the second on, so the result is announced once.
        for (int week = 0; week < 5; week++)
        {
            Play.CloseMessages();
            Play.Spend(Play.Dormitory, "SlackOff");
            object[] messages = BaseEvent.MessageQueue.ToArray();
            accepted += messages.Count(m => (string)m == config.SubmitSuccess);
            rejected += messages.Count(m => (string)m == config.SubmitFailure);
            Assert.Equal(week < 1 ? 0 : 1, accepted + rejected);
        }
        return (accepted, rejected);
    }

    [Fact]
    public void AnAcceptedPaperIsAnnouncedOnceAndKeepsCounting()
    {
        Play.Campus();
        // A rate of 1e6 percent makes acceptance certain, as 0 makes rejection certain in the next
        // test.
        config.SubmitPaperMaxPercentage = 1e6;
        Assert.Equal((1, 0), SubmitAndWait());
        Assert.Equal("x1", Play.Text("paperVal"));
        Assert.Equal("x0", Play.Text("majorVal"));
    }

    [Fact]
    public void ARejectedPaperIsAnnouncedOnceAndCanBeSubmittedAgain()
    {
        Play.Campus();
        config.SubmitPaperMaxPercentage = 0;
        Assert.Equal((0, 1), SubmitAndWait());
        Assert.Equal("x0", Play.Text("paperVal"));
        // A rejected paper stays a major result and is offered for submission again.
        Assert.Equal("x1", Play.Text("majorVal"));
        Play.Open(Play.SubmitPlace);
        Assert.StartsWith("Submit paper: \n", Play.Text("SubmitTopic0"));
    }
}
