/*
 * Lets the player spend a pool of ability points on four stats. Every edit of an input field first
 * returns that field's earlier reservation to StatusController.availableAbility, then reserves the
 * new amount at once, so the shown pool always excludes what the fields hold. OK then adds the
 * reserved amounts to the stats and zeroes the fields. Awake looks up all UI objects by name
 * before Start binds the listeners. The stat texts are static, so showInputField can refresh them
 * without an instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class InformationControl : MonoBehaviour
{
    Button myButton;
    Button ButtonClose;
    InputField intelligence_inputField, communication_inputField,
             mood_inputField, luck_inputField;
    static Text Available;              // show how many available abilityPoint
    /// <summary>
    /// inputValid[i] is true while field i holds a valid, already reserved amount; OK is accepted only
    /// when all four are true.
    /// </summary>
    bool[] inputValid = { true, true, true, true };               // change abilityPoint readonly
    /// <summary>
    /// inputPoints[i] is the amount currently reserved from the pool for field i, in the order
    /// intelligence, communication, mood, luck.
    /// </summary>
    int[] inputPoints = new int[4];                   // put user's input
    static Text TextIntelligence, TextCommunication, TextMood, TextLuck;

    void Awake()
    {
        init();
    }

    void Start()                                //Bind button to function                             
    {
        myButton.onClick.AddListener(OnClick);
        ButtonClose.onClick.AddListener(OnClickClose);
        // onValueChanged fires on every keystroke and each call re-reads the whole text, so the
        // reservation follows the field while it is typed.
        intelligence_inputField.onValueChanged.AddListener((string i) => { OnEndChangeIntelligence(); });
        communication_inputField.onValueChanged.AddListener((string i) => { OnEndChangeCommunication(); });
        mood_inputField.onValueChanged.AddListener((string i) => { OnEndChangeMood(); });
        luck_inputField.onValueChanged.AddListener((string i) => { OnEndChangeLuck(); });
    }

    void init()
    {
        myButton = GameObject.Find("ButtonOK").GetComponent<Button>();
        ButtonClose = GameObject.Find("ButtonClose").GetComponent<Button>();

        //get InputFieldText
        Available = GameObject.Find("Available").GetComponent<Text>();

        //get InputField
        intelligence_inputField = GameObject.Find("Input_Intelligence").GetComponent<InputField>();
        communication_inputField = GameObject.Find("Input_communication").GetComponent<InputField>();
        mood_inputField = GameObject.Find("Input_mood").GetComponent<InputField>();
        luck_inputField = GameObject.Find("Input_luck").GetComponent<InputField>();

        //get Text
        TextIntelligence = GameObject.Find("Text_Intelligence").GetComponent<Text>();
        TextCommunication = GameObject.Find("Text_communication").GetComponent<Text>();
        TextMood = GameObject.Find("Text_mood").GetComponent<Text>();
        TextLuck = GameObject.Find("Text_luck").GetComponent<Text>();
    }

    void OnClick()                                                      //button.click
    {
        if (inputValid[0] && inputValid[1] && inputValid[2] && inputValid[3])                       // if four abiltiy is readonly, done
        {                 // press okay
            // The pool was already reduced while the fields were typed, so committing only adds to
            // the stats.
            StatusController.intelligence += inputPoints[0];
            StatusController.communication += inputPoints[1];
            StatusController.mood += inputPoints[2];
            StatusController.luck += inputPoints[3];
            showInputField();                                                   // show the ability
            // Zeroing inputPoints matters because these amounts now belong to the stats, so a
            // later edit of these fields refunds nothing to the pool.
            for (int i = 0; i < inputPoints.Length; i++)                               // clear the inputPoints which last time put, not necessary
            {
                inputPoints[i] = 0;
            }
            intelligence_inputField.text = inputPoints[0].ToString();                  // clear input field
            communication_inputField.text = inputPoints[1].ToString();
            mood_inputField.text = inputPoints[2].ToString();
            luck_inputField.text = inputPoints[3].ToString();
            StatusController.Available.text = "Available : " + StatusController.availableAbility.ToString();
        }
        else
        {
            Debug.Log("Input error; please input again!");
        }
    }
    void OnClickClose()
    {
        StatusController.information.SetActive(false); 
    }
    void inputfiledChangedEvent(int i, InputField inputField)
    {
        // The refund comes first, and only a valid field has points reserved, so an invalid or
        // empty field adds nothing back.
        if (inputValid[i])
        {
            StatusController.availableAbility += inputPoints[i];
        }
        inputPoints[i] = 0;
        string input = inputField.text;
        bool flag_is_int = true;
        if (input.Length > 0)
        {
            // Only the characters 0 to 9 pass. A minus sign, space or letter leaves the field
            // invalid with nothing reserved, which blocks OK.
            for (int j = 0; j < input.Length; j++)
            {
                if (input[j] > '9' || input[j] < '0')
                {
                    flag_is_int = false;
                    break;
                }
            }
            if (flag_is_int)
            {
                // Digit strings past int range are more than any pool, so they count as int.MaxValue.
                if (!int.TryParse(inputField.text, out inputPoints[i]))
                {
                    inputPoints[i] = int.MaxValue;
                }
                Debug.Log("Input " + inputPoints[i]);
                if (inputPoints[i] < 0)
                {
                    inputValid[i] = false;
                    Debug.Log("Input error; please input again!");
                }
                else if (inputPoints[i] > StatusController.availableAbility)
                {
                    // Asking for more than the pool takes the whole pool and rewrites the field.
                    // For example, a field holding 3 with a pool of 7 is first refunded to 10;
                    // typing 12 then reserves 10, leaves 0 and shows 10.
                    inputValid[i] = true;
                    inputPoints[i] = StatusController.availableAbility; 
                    StatusController.availableAbility = 0;
                    inputField.text = inputPoints[i].ToString();
                    Available.text = "Available : " + StatusController.availableAbility.ToString();
                }
                else
                {
                    // Within the pool the amount is simply subtracted: a pool of 10 with an entry
                    // of 4 leaves 6.
                    inputValid[i] = true;
                    StatusController.availableAbility -= inputPoints[i];
                    Available.text = "Available : " + StatusController.availableAbility.ToString();
                }
            }
            else
            {
                inputValid[i] = false;
                Debug.Log("Input error; please input again!");
            }
        }
        else
        {
            // Clearing the field keeps the refunded pool and marks the field invalid, so OK waits
            // until a number is entered.
            if (inputValid[i])
            {
                inputValid[i] = false;
                Available.text = "Available : " + StatusController.availableAbility.ToString();
            }
            Debug.Log("Please input!");
        }

    }

    void OnEndChangeIntelligence()
    {
        inputfiledChangedEvent(0, intelligence_inputField);
    }

    void OnEndChangeCommunication()
    {
        inputfiledChangedEvent(1, communication_inputField);
    }

    void OnEndChangeMood()
    {
        inputfiledChangedEvent(2, mood_inputField);
    }

    void OnEndChangeLuck()
    {
        inputfiledChangedEvent(3, luck_inputField);
    }

    /// <summary>
    /// Any code can call this after stats change to refresh the four stat lines and the pool, but
    /// init must first have run in some instance to set the static texts.
    /// </summary>
    public static void showInputField()
    {
        Debug.Log("Information:show");
        TextIntelligence.text = "Intelligence:" + StatusController.intelligence;
        TextCommunication.text = "Communication:" + StatusController.communication;
        TextMood.text = "Mood:" + StatusController.mood;
        TextLuck.text = "Luck:" + StatusController.luck;
        Available.text = "Available : " + StatusController.availableAbility.ToString();
    }
}
