/*
 * Drives the menu, the admission text, pausing and the test buttons through the Play helpers and
 * EngineHost frames. Each test starts a fresh game with Play.Menu or Play.Campus. Several tests go
 * back to the menu and return, to check that what the first visit left behind does not carry over.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The menu, the admission text, pausing and the two test buttons.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// The whole admission text, its final newline included, as it shows once typing is done.
    /// </summary>
    const string Admission = "Congratulations！You have been admitted as a new PhD student here. Will you accept the offer?\n";

    [Fact]
    public void PlayTriggersTheInterludeAndLoadsTheCampusASecondLater()
    {
        Play.Menu();
        Play.Click("Play");
        Assert.Equal(true, GameObject.FindWithTag("Start").GetComponent<Animator>().parameters["Start"]);
        Assert.False(Play.Shown("Play"));
        // The campus loads between 0.9 and 1.1 seconds after Play, so there is no player before
        // then.
        EngineHost.Wait(0.9f);
        Assert.Null(Play.Player);
        EngineHost.Wait(0.2f);
        Assert.NotNull(Play.Player);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play.Menu();
        Play.Click("Quit");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void AdmissionTextTypesThenReturnShowsItWholeAndReturnClosesIt()
    {
        Play.Menu();
        Play.ToCampus();
        string typed = Play.Text("MessageBox");
        // Assert.StartsWith takes the prefix first, so this checks that the typed text is the
        // start of the admission text.
        Assert.StartsWith(typed, Admission);
        Assert.True(typed.Length > 0 && typed.Length < Admission.Length);
        Play.Press(KeyCode.Return);
        Assert.Equal(Admission, Play.Text("MessageBox"));
        Play.Press(KeyCode.Return);
        Assert.False(Play.Shown("MessageBox"));
    }

    [Fact]
    public void OneReturnClosesTheAdmissionTextOnceItHasTypedOut()
    {
        Play.Menu();
        Play.ToCampus();
        // Three seconds type the text out, so a single Return closes it instead of completing it.
        EngineHost.Wait(3);
        Assert.Equal(Admission, Play.Text("MessageBox"));
        Play.Press(KeyCode.Return);
        Assert.False(Play.Shown("MessageBox"));
    }

    [Fact]
    public void EscapePausesAndResumesAndTheButtonsLeaveOrEndTheGame()
    {
        Play.Campus();
        Play.Press(KeyCode.Escape);
        Assert.False(Play.Shown("StatusBar"));
        Assert.True(Play.Shown("Resume"));
        // Pausing sets timeScale to 0, so the walk below leaves the player at x = 0.
        Assert.Equal(0f, Time.timeScale);
        Play.Walk(Play.Dormitory);
        Assert.Equal(0f, Play.Player.transform.position.x);
        Play.Press(KeyCode.Escape);
        Assert.True(Play.Shown("StatusBar"));
        Assert.Equal(1f, Time.timeScale);
        Play.Press(KeyCode.Escape);
        Play.Click("Resume");
        Assert.False(Play.Shown("Resume"));
        Assert.Equal(1f, Time.timeScale);
        Play.Press(KeyCode.Escape);
        Play.Click("MainMenuButton");
        Assert.True(Play.Shown("Play"));
        // Going to the menu from the pause puts timeScale back to 1.
        Assert.Equal(1f, Time.timeScale);
        Play.ToCampus();
        Play.Press(KeyCode.Escape);
        Play.Click("QuitButton");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void ExamDialogAndANewProjectWorkAfterReturningToTheMenuAndPlayingAgain()
    {
        Play.Campus();
        Play.Spend(Play.Mentor, "AssignProjectButton");
        Play.Press(KeyCode.Escape);
        Play.Click("MainMenuButton");
        Play.ToCampus();
        Play.Press(KeyCode.Return);
        Play.Press(KeyCode.Return);
        Play.Open(Play.ExamSpot);
        // The first game's project is gone, so DoProject stays hidden until the mentor assigns a
        // new one.
        Assert.False(Play.Shown("DoProject"));
        Play.Click("Exam");
        Play.Press(KeyCode.Space);
        Assert.Equal("It's not time for the exam yet.\n", Play.Text("DialogBox"));
        Play.Spend(Play.Mentor, "AssignProjectButton");
        Assert.StartsWith("You have received this project!", Play.Text("DialogBox"));
        Play.Spend(Play.ExamSpot, "DoProject");
        Assert.StartsWith("There are ", Play.Text("DialogBox"));
    }

    [Fact]
    public void TestButtonBuildsAReadPaperEventAndNothingMore()
    {
        Play.Campus();
        // A queue holding a leftover message shows that the test button empties it.
        BaseEvent.MessageQueue = new System.Collections.Queue(new[] { "left over" });
        Play.Click("TestButton");
        Assert.Empty(BaseEvent.MessageQueue);
        Assert.Equal(0, StatusController.experience);
        Assert.Equal("x0", Play.Text("ideaVal"));
        Assert.False(Play.Shown("DialogBox"));
    }

    [Fact]
    public void InitButtonKeepsAnObjectSelectedOnTheMenu()
    {
        Play.Menu();
        EngineHost.Frame();
        // Clearing the selection is undone within a frame, so some object is selected again.
        EventSystem.current.SetSelectedGameObject(null);
        EngineHost.Frame();
        Assert.NotNull(EventSystem.current.currentSelectedGameObject);
    }
}
