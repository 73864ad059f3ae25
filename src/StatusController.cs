/*
 * Holds the player's stats in static fields shared across the game and writes them to status-bar
 * texts every frame. Awake caches the text components by scene name. This lets showStatus, which
 * Update calls each frame, show experience, level, energy and the per-stage topic counts from
 * TopicList. showStatus also turns experience into levels, and each level grants spare ability
 * points. Clicking the AvailableAbility button reveals the Information panel for spending those
 * points. AbilityDotWeight turns the stats into a weighted score that Topic uses for submission
 * odds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
//Add to GameInterface
public class StatusController : MonoBehaviour
{
    //database
    public static int intelligence = 100, mood = 100, communication = 100, luck = 100;
    public static int availableAbility = 50;
    /// <summary>
    /// Private so that increases go through ChangeEnergy, which caps it at 100.
    /// </summary>
    private static int energy = 50;
    public static int experience = 0, level = 0;
    public static Project myProject = null;
    public static GameObject information;

    private Button myButton;
    public static Text Available;
    /// <summary>
    /// Runs from Awake so the static texts exist before the first Update calls showStatus.
    /// </summary>
    void initStatusComponent() {
        experienceText = GameObject.Find("experienceVal").GetComponent<Text>();
        levelText = GameObject.Find("levelVal").GetComponent<Text>();
        energyText = GameObject.Find("energyVal").GetComponent<Text>();

        ideaText = GameObject.Find("ideaVal").GetComponent<Text>();
        preliminaryText = GameObject.Find("preliminaryVal").GetComponent<Text>();
        majorText = GameObject.Find("majorVal").GetComponent<Text>();
        paperText = GameObject.Find("paperVal").GetComponent<Text>();
    }
    //status component 
    private static Text ideaText;
    private static Text preliminaryText;
    private static Text majorText;
    private static Text paperText;
    private static Text experienceText;
    private static Text energyText;
    private static Text levelText;

    //The status bar shows mainly on the left side
    public static void showStatus()
    {
        // Gains at most one level per call, and surplus experience carries over. With LevelupExp
        // 100 and experience 250, this frame leaves level +1 and experience 150, and the next
        // frame leaves another level and 50.
        if (experience >= config.LevelupExp) {
            level ++;
            experience -= config.LevelupExp;
            addAvailableAbility(config.LevelAssignAbility);
        }
        experienceText.text = experience.ToString();
        levelText.text = level.ToString();
        energyText.text = energy.ToString();

        // Topic counts are shown with an "x" prefix, such as "x3".
        ideaText.text = "x" + TopicList.ideas.ToString();
        preliminaryText.text = "x" + TopicList.pres.ToString();
        majorText.text = "x" + TopicList.majors.ToString();
        paperText.text = "x" + TopicList.papers.ToString();
}
    void Awake()
    {
        initStatusComponent();
    }
    void Start()
    {
        
        myButton = GameObject.Find("AvailableAbility").GetComponent<Button>();
        myButton.onClick.AddListener(clickOnChangeAbility);
        information = GameObject.Find("UnseenManager").GetComponent<UnseenManager>().Information;
        information.SetActive(false); //closes the info button (2*5) unwanted at this moment
        Available= GameObject.Find("StatusBarAvailable").GetComponent<Text>();
        Available.text = "Available : " + StatusController.availableAbility.ToString();
    }
    public static void ChangeEnergy(int v) {
        energy += v;
        // For example, energy 95 plus 10 is clamped to 100.
        if (energy > 100) {
            energy = 100;
        }
    }
    public static int GetEnergy() {
        return energy;
    }
    private void clickOnChangeAbility(){
        information.SetActive(true);
        Debug.Log("StatusController:setsctive");
        // Opens the panel first, then asks InformationControl to show its input field.
        InformationControl.showInputField();
        
    }
    /// <summary>
    /// Updates the label immediately, so Available must already be assigned in Start. showStatus
    /// also calls this on level-up.
    /// </summary>
    public static void addAvailableAbility(int newavailableAbility){
        StatusController.availableAbility +=newavailableAbility;
        Available.text = "Available : " + StatusController.availableAbility.ToString();
    }

    /// <summary>
    /// Takes a weighted average of the four stats, scales it by hope/100, then divides by 100. The
    /// weight array needs at least four entries. With weights {1,1,0,0}, intelligence 100, mood 50
    /// and hope 80, the result is (100+50)×0.8/2/100 = 0.6.
    /// </summary>
    public static double AbilityDotWeight(Double[] weight){
        return (weight[0] * StatusController.intelligence + 
            weight[1] * StatusController.mood + 
            weight[2] * StatusController.communication + 
            weight[3] * StatusController.luck)
            * (HopeController.GetHope() / 100d)
            / (weight[0] + weight[1] + weight[2] + weight[3]) / 100d;
    }
    // Update is called once per frame
    void Update()
    {
        showStatus();
    }
}
