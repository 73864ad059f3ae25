/*
 * Plays the campus as a player would and checks the result by the text and visibility of named
 * objects. Each test starts with Play.Campus, which restores the game's static fields, loads the
 * campus and closes the admission text, so tests share no state. EngineHost advances simulated
 * frames while keys are held or pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Walking, the places, the dialog box, the status bar and the ability points.
/// </summary>
public class CampusTests
{
    [Fact]
    public void KeysMoveThePlayerWhomTheMapFollowsAndTheSceneryTurnsToTheCamera()
    {
        Play.Campus();
        // Turning the camera away from identity lets the last check show that the tree copies the
        // camera's rotation rather than keeping its own.
        Camera.main.transform.Rotate(new Vector3(0, 0, 10));
        EngineHost.Hold(KeyCode.RightArrow, 0.4f);
        // Holding right for 0.4 seconds ends at x = 2, which is five units per second, checked to
        // three decimals.
        Assert.Equal(2, Play.Player.transform.position.x, 3);
        Animator animator = Play.Player.GetComponent<Animator>();
        Assert.Equal(true, animator.parameters["IsMoving"]);
        Assert.Equal(1f, animator.parameters["InputX"]);
        // After S and one frame with no key held, the player has stopped, yet InputY keeps the
        // last direction, -1.
        EngineHost.Hold(KeyCode.S, 0.2f);
        EngineHost.Frame();
        Assert.Equal(false, animator.parameters["IsMoving"]);
        Assert.Equal(-1f, animator.parameters["InputY"]);
        Assert.Equal(Play.Player.transform.position, GameObject.Find("Map").transform.position);
        Assert.Equal(Camera.main.transform.rotation, GameObject.Find("Tree").transform.rotation);
    }

    [Fact]
    public void APlaceShowsItsSignOpensWithJAndHidesAllOnLeaving()
    {
        Play.Campus();
        Play.Walk(Play.Dormitory);
        Assert.Equal("Press J to enter the dormitory", Play.Text("DormitorySign"));
        Play.Press(KeyCode.J);
        Assert.False(Play.Shown("DormitorySign"));
        Assert.True(Play.Shown("DialogBox"));
        Assert.Equal("Slack off", Play.Text("SlackOff"));
        Play.Walk(0);
        Assert.False(Play.Shown("DialogBox"));
        Assert.False(Play.Shown("SlackOff"));
        Assert.False(Play.Shown("DormitorySign"));
    }

    [Fact]
    public void JDoesNothingWhileADialogIsTyping()
    {
        Play.Campus();
        Play.Walk(Play.Mentor);
        Play.Press(KeyCode.J);
        EngineHost.Wait(0.2f);
        Play.Press(KeyCode.J);
        EngineHost.Frame();
        // The first 13 characters typed in 0.2 seconds are still what shows after the second J and
        // one more frame, so that J neither restarted nor replaced the dialog.
        Assert.Equal(config.MentorIntro.Substring(0, 13), Play.Text("DialogBox"));
    }

    [Fact]
    public void DialogTypesThenSpaceShowsItWholeAndSpaceClosesItAndClearsTheButtons()
    {
        Play.Campus();
        Play.Walk(Play.Dormitory);
        Play.Press(KeyCode.J);
        Assert.Equal("T", Play.Text("DialogBox"));
        Play.Press(KeyCode.Space);
        Assert.Equal(config.DormitoryIntro, Play.Text("DialogBox"));
        Play.Press(KeyCode.Space);
        Assert.False(Play.Shown("DialogBox"));
        EngineHost.Frame();
        Assert.False(Play.Shown("SlackOff"));
        Assert.False(Play.Shown("ReadPaper"));
    }

    [Fact]
    public void StatusBarShowsTheStudentsState()
    {
        Play.Campus();
        Play.Spend(Play.Laboratory, "ReadPaper");
        // One ReadPaper week gives one experience point and one idea, leaves the level at 0, moves
        // energy off 50 and sets hope to 55 of 100, shown as a 0.55 fill.
        Assert.Equal("1", Play.Text("experienceVal"));
        Assert.Equal("0", Play.Text("levelVal"));
        Assert.Equal(StatusController.GetEnergy().ToString(), Play.Text("energyVal"));
        Assert.NotEqual("50", Play.Text("energyVal"));
        Assert.Equal("x1", Play.Text("ideaVal"));
        Assert.Equal("x0", Play.Text("preliminaryVal"));
        Assert.Equal("x0", Play.Text("majorVal"));
        Assert.Equal("x0", Play.Text("paperVal"));
        Assert.Equal("55 / 100", Play.Text("hopeNumber"));
        Assert.Equal(0.55f, GameObject.Find("HopeBar").GetComponent<Image>().fillAmount);
        Assert.Equal("Available : 50", Play.Text("StatusBarAvailable"));
    }

    [Fact]
    public void AbilityPointsAreReservedWhileTypingCappedAndAddedOnOk()
    {
        Play.Campus();
        Play.Click("AvailableAbility");
        Assert.Equal("Intelligence:100", Play.Text("Text_Intelligence"));
        Play.Type("Input_Intelligence", "30");
        // Typed points are taken at once: 50 available minus 30 leaves 20, and the 45 typed for
        // mood is cut to those 20, leaving 0.
        Assert.Equal("Available : 20", Play.Text("Available"));
        Play.Type("Input_mood", "45");
        Assert.Equal("20", GameObject.Find("Input_mood").GetComponent<InputField>().text);
        Assert.Equal("Available : 0", Play.Text("Available"));
        Play.Click("ButtonOK");
        // OK adds the points to the base of 100: intelligence 130, mood 120.
        Assert.Equal(130, StatusController.intelligence);
        Assert.Equal(120, StatusController.mood);
        Assert.Equal("Mood:120", Play.Text("Text_mood"));
        Assert.Equal("Available : 0", Play.Text("StatusBarAvailable"));
        Play.Click("ButtonClose");
        Assert.False(Play.Shown("Information"));
    }

    [Fact]
    public void AnEmptyOrNonDigitFieldBlocksOkUntilItIsMended()
    {
        Play.Campus();
        Play.Click("AvailableAbility");
        Play.Type("Input_Intelligence", "5");
        Play.Type("Input_luck", "5");
        Play.Type("Input_luck", "");
        Play.Click("ButtonOK");
        Assert.Equal(100, StatusController.intelligence);
        Play.Type("Input_communication", "-3");
        Play.Type("Input_luck", "5");
        Play.Click("ButtonOK");
        Assert.Equal(100, StatusController.intelligence);
        // Points in valid fields stay reserved even though OK failed: 50 minus 5 and 5 is 40; the
        // -3 is not counted but still blocks OK.
        Assert.Equal(40, StatusController.availableAbility);
        Play.Type("Input_communication", "2");
        Play.Click("ButtonOK");
        Assert.Equal(105, StatusController.intelligence);
        Assert.Equal(105, StatusController.luck);
        Assert.Equal(102, StatusController.communication);
        // With the field mended, OK adds 5, 5 and 2; the 2 was reserved while typing, so 40 falls
        // to 38 and OK takes nothing more.
        Assert.Equal(38, StatusController.availableAbility);
    }
}
