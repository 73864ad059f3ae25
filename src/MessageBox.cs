using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// make the question box displays alone, and only when in scenes
/// </summary>

public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can tell whether any message is still being typed.
    /// </summary>
    public static bool MessageBoxisTyping;
    public Text MessageBoxText;
    public string MessageBoxContext = "";
    private float TypeSpeed = 0.02f;
    string currentText;
    bool isList = false, MessageBoxFinish = false, MessageBoxSingleFinish = false;
    Coroutine MessageBoxCurCoroutine;
    Coroutine MessageBoxShowTextSingleStop;
    GameObject lastSelect = null;
    ButtonController buttonController;
    bool haveShown = false;
    void Start()
    {
        // The admission message plays once and only in scene 1.
        if(MainMenu.sceneNumber == 1 && !haveShown)
        {
            haveShown = true;
            // lastSelect is only a placeholder object here; Update later overwrites it.
            lastSelect = new GameObject();
            MessageBoxText = GameObject.FindWithTag("MessageBoxText").GetComponent<Text>();
            Run("Congratulations！You have been admitted as a new PhD student here. Will you accept the offer?\n");
        }
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
    }
    public void Awake()
    {
        MessageBoxText = GameObject.FindWithTag("MessageBoxText").GetComponent<Text>();
    }

    public void Run(string textToType)      // void when the text isn't a collection
    {
        MessageBoxisTyping = true;
        MessageBoxContext = textToType;
        MessageBoxCurCoroutine = StartCoroutine(MessageBoxShowText(textToType));
    }

    public void Run(Queue textToType)       // void when the text is a collection
    {
        MessageBoxisTyping = true;
        // The list sets MessageBoxCurCoroutine to its last line's typer, the one Return stops.
        StartCoroutine(MessageBoxShowTextList(textToType));
    }

    void Update()
    {
        // Clearing UI selection each frame stops Return from also pressing a focused button while
        // it advances text.
        if (EventSystem.current.currentSelectedGameObject != null)                                      // clear Enter trigger a Button event
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
        else
        {
            lastSelect = EventSystem.current.currentSelectedGameObject;
        }

        if (this.gameObject.activeSelf)      // when the dialogbox operate, for curten the bug
        {
            // Return while the text is typing shows it whole; Return once it is whole closes the box
            // and clears the buttons.
            if (Input.GetKeyDown(KeyCode.Return) && MessageBoxFinish)
            {
                Debug.Log("DialogBox: closebox");
                this.gameObject.SetActive(false);
                buttonController.ClearAllButton();
                MessageBoxText.text = "";
                MessageBoxisTyping = false;
            }
            else if (Input.GetKeyDown(KeyCode.Return) && !isList)
            {
                // Typing stops, and the full text is shown at once.
                StopCoroutine(MessageBoxCurCoroutine);
                Debug.Log("DialogBox: shutdownCoroutine!");
                MessageBoxText.text = MessageBoxContext;
                MessageBoxFinish = true;
                MessageBoxisTyping = false;
            }
            else if (Input.GetKeyDown(KeyCode.Return) && isList)                       // add queue function
            {
                MessageBoxText.text = MessageBoxContext;                            // Or read over quickly
                MessageBoxSingleFinish = true;
                MessageBoxisTyping = false;
            }
        }
    }

    IEnumerator MessageBoxShowText(string textToType)     // the type effect don't have editorView, so count the time and output text
    {
        // When MessageBoxFinish is set, the index jumps to the end so the whole string is drawn in
        // one more step.
        for (int i = 0; i < textToType.Length; i++)
        {
            if (i == 0)                         // when display, set is not finish
            {
                MessageBoxFinish = false;
            }
            if (MessageBoxFinish)
            {
                i = textToType.Length - 1;      // when entered, display all and break
            }
            currentText = textToType.Substring(0, i + 1);
            MessageBoxText.text = currentText;
            // WaitForSeconds uses scaled time, so typing halts while the game is paused with
            // timeScale 0.
            yield return new WaitForSeconds(TypeSpeed);
            if (i == textToType.Length - 1)     // when type all
            {
                MessageBoxFinish = true;
            }
        }
    }

    IEnumerator MessageBoxShowTextList(Queue textToType)
    {
        isList = true;
        // count tells when the last item is reached; that one uses the single-string typer so
        // Return can close the box.
        int count = textToType.Count;             // Determine if the current value is the last of the queue
        foreach (string titem in textToType)
        {
            Debug.Log(count);
            MessageBoxContext = titem;
            if (count != 1)                           // Determines if the queue has been cleared, if not, continue
            {
                MessageBoxSingleFinish = false;             // remain waiting to text single type and enter keyboard isn't have effect
                yield return StartCoroutine(MessageBoxShowTextSingle(titem));        //display this string
                yield return EnterInput();
            }
            else                                      // idea is the text display is over over , wait to enter keyboard        
            {
                Debug.Log("DialogBox.cs: zui hou yi ju");
                isList = false;
                // The list goes on once this line is whole, typed or shown by Return, so the
                // clean-up below still runs.
                MessageBoxCurCoroutine = StartCoroutine(MessageBoxShowText(titem));
                yield return new WaitUntil(() => MessageBoxFinish);
            }
            count--;
        }
        MessageBoxisTyping = false;
        // The shared BaseEvent queue is emptied after display; modifying it while this foreach
        // runs would throw.
        BaseEvent.MessageQueue.Clear();
    }

    IEnumerator MessageBoxShowTextSingle(string textToType)
    {
        for (int i = 0; i < textToType.Length; i++)
        {
            if (MessageBoxSingleFinish)
            {
                i = textToType.Length - 1;
            }
            if (i == 0)
            {
                // Resets both finish flags at the first character so an earlier Return does not
                // skip this line.
                MessageBoxSingleFinish = false;
                MessageBoxFinish = false;
            }
            currentText = textToType.Substring(0, i + 1);
            MessageBoxText.text = currentText;
            yield return new WaitForSeconds(TypeSpeed);
            if (i == textToType.Length - 1)
            {
                MessageBoxSingleFinish = true;
            }
        }
    }

    IEnumerator EnterInput()
    {
        // Returns are ignored until the current line has fully appeared.
        yield return new WaitUntil(() => Input.GetKeyDown(KeyCode.Return) && MessageBoxSingleFinish);
    }
}
