using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part of loading: builds scene 0 "Menu" and scene 1, the campus, in code, with
/// the objects, names, tags, components and field values that the scripts look up, and wires the
/// buttons that a scene's button events would wire.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The places stand in a row to the right of the player's start, this far apart.
    /// </summary>
    public const float PlaceSpacing = 3;
    /// <summary>
    /// Units per second. The campus test holds right for 0.4 s and expects x = 5 × 0.4 = 2.
    /// </summary>
    public const float PlayerSpeed = 5;

    public static void Start()
    {
        // The order sets the build indices, Menu 0 and Campus 1, which LoadScene by index relies
        // on.
        EngineHost.Start(("Menu", BuildMenu), ("Campus", BuildCampus));
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject();
        gameObject.name = name;
        gameObject.tag = tag;
        // With no parent this is SetParent(null), and the object stays at the root.
        gameObject.transform.SetParent(parent?.transform);
        return gameObject;
    }

    static Text Label(string name, GameObject parent, string text, string tag = "Untagged")
    {
        Text label = Make(name, parent, tag).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, GameObject parent, string label)
    {
        GameObject gameObject = Make(name, parent);
        // The caption is a child object named "Text", not a Text on the button itself.
        Label("Text", gameObject, label);
        return gameObject.AddComponent<Button>();
    }

    static void BuildMenu()
    {
        Make("UnseenManager", null, "UnseenManager").AddComponent<UnseenManager>();
        Make("EventSystem").AddComponent<EventSystem>();
        GameObject panel = Make("MainMenu");
        Button play = MakeButton("Play", panel, "Play");
        Button quit = MakeButton("Quit", panel, "Quit");
        panel.AddComponent<InitButton>();
        // Tests find this object by its "Start" tag. MainMenu drives the Animator put on it.
        GameObject interlude = Make("Interlude", null, "Start");
        MainMenu mainMenu = Make("MenuController").AddComponent<MainMenu>();
        mainMenu.animator = interlude.AddComponent<Animator>();
        // These listeners stand in for the scene's button events.
        play.onClick.AddListener(mainMenu.PlayGame);
        quit.onClick.AddListener(mainMenu.QuitGame);
    }

    static void BuildCampus()
    {
        UnseenManager manager = Make("UnseenManager", null, "UnseenManager").AddComponent<UnseenManager>();
        Make("EventSystem").AddComponent<EventSystem>();
        Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
        // Only the menu scene gives MainMenu an animator; here it is left unset.
        Make("MenuController").AddComponent<MainMenu>();
        Make("ButtonController").AddComponent<ButtonController>();
        MakeButton("ButtonModel", null, "");
        Make("TopicList").AddComponent<TopicList>();

        manager.DialogBox = Make("DialogBox", null, "DialogBox");
        manager.DialogBox.AddComponent<DialogBox>();
        Label("DialogText", manager.DialogBox, "");
        manager.DialogBox.SetActive(false);

        manager.MessageBox = Make("MessageBox");
        manager.MessageBox.AddComponent<MessageBox>();
        // The text carries its own tag, "MessageBoxText", apart from its box.
        Label("MessageText", manager.MessageBox, "", "MessageBoxText");
        manager.MessageBox.SetActive(false);

        // The status bar and the message box start hidden: MainMenu shows them in this scene.
        manager.StatusBar = Make("StatusBar");
        manager.StatusBar.AddComponent<StatusController>();
        // These names must match exactly: status scripts and tests look the labels up by name.
        foreach (string name in new[] { "experienceVal", "levelVal", "energyVal", "ideaVal", "preliminaryVal", "majorVal", "paperVal", "StatusBarAvailable" })
        {
            Label(name, manager.StatusBar, "");
        }
        MakeButton("AvailableAbility", manager.StatusBar, "Ability points");
        GameObject hopeBar = Make("HopeBar", manager.StatusBar);
        hopeBar.AddComponent<Image>();
        // The Image sits on HopeBar and the number on its child. A hope of 55 / 100 gives a fill
        // of 0.55 in the tests.
        hopeBar.AddComponent<HopeController>().hopeNumber = Label("hopeNumber", hopeBar, "");
        manager.StatusBar.SetActive(false);

        GameObject timeText = Make("TimeText");
        timeText.AddComponent<Text>();
        timeText.AddComponent<TimeControl>();

        manager.Information = Make("Information");
        manager.Information.AddComponent<InformationControl>();
        Label("Available", manager.Information, "");
        // Names keep this exact case ("Input_mood", "Text_Intelligence"), because lookups are by
        // name.
        foreach (string ability in new[] { "Intelligence", "communication", "mood", "luck" })
        {
            Label("Text_" + ability, manager.Information, "");
            Make("Input_" + ability, manager.Information).AddComponent<InputField>();
        }
        MakeButton("ButtonOK", manager.Information, "OK");
        MakeButton("ButtonClose", manager.Information, "Close");

        // Program and the tests find the player only by this tag.
        GameObject player = Make("Player", null, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerController>().speed = PlayerSpeed;
        Make("Map").AddComponent<NewBehaviourScript>();
        GameObject scenery = Make("Scenery");
        scenery.AddComponent<CameraController>();
        // Tree and Lamp start at different angles, so the test can see both turn to match the
        // camera.
        Make("Tree", scenery).transform.Rotate(new Vector3(0, 0, 30));
        Make("Lamp", scenery).transform.Rotate(new Vector3(0, 0, -45));

        // The places stand at x = 3, 6, 9, 12, 15 and 18.
        Place<Dormitory>("Dormitory", 1, "Press J to enter the dormitory");
        Place<Laboratory>("Laboratory", 2, "Press J to enter the laboratory");
        Place<Mentor>("Mentor", 3, "Press J to see your mentor");
        Place<ExamSpot>("ExamSpot", 4, "Press J to enter the exam room");
        Place<SubmitPapaerPlace>("SubmitPapaerPlace", 5, "Press J to submit a paper");
        Place<Signboard>("Signboard", 6, "Press J to read the signboard");

        PauseMenu pauseMenu = Make("PauseMenu").AddComponent<PauseMenu>();
        // The pause UI is a child of the PauseMenu object and is hidden only after its buttons are
        // built.
        pauseMenu.pauseMenuUI = Make("PauseMenuUI", pauseMenu.gameObject);
        MakeButton("Resume", pauseMenu.pauseMenuUI, "Resume").onClick.AddListener(pauseMenu.Resume);
        MakeButton("MainMenuButton", pauseMenu.pauseMenuUI, "Main menu").onClick.AddListener(pauseMenu.MainMenuFunc);
        MakeButton("QuitButton", pauseMenu.pauseMenuUI, "Quit").onClick.AddListener(pauseMenu.QuitGame);
        pauseMenu.pauseMenuUI.SetActive(false);

        Button testButton = MakeButton("TestButton", null, "Test");
        TestButton test = testButton.gameObject.AddComponent<TestButton>();
        // The test button shares the manager's dialog box.
        test.DialogBox = manager.DialogBox;
        testButton.onClick.AddListener(test.OnClick);
    }

    /// <summary>
    /// A place: a trigger box the n-th in the row, with its hidden sign.
    /// </summary>
    static void Place<T>(string name, int n, string signText) where T : PlaceInteract, new()
    {
        GameObject place = Make(name);
        // For example, n = 2 gives x = 2 × 3 = 6.
        place.transform.position = new Vector3(n * PlaceSpacing, 0, 0);
        place.AddComponent<BoxCollider2D>().isTrigger = true;
        T interact = place.AddComponent<T>();
        // Each sign is the place's Button and starts hidden.
        interact.Button = Label(name + "Sign", place, signText).gameObject;
        interact.Button.SetActive(false);
    }
}
