/*
 * Typewriter text box driven by the Space key. Run(string) types one message a character every
 * 0.02 s. Run(Queue) types several, waiting for Space between them and treating the last like a
 * single message. The static isTyping flag stays true from Run until the text is finished or
 * skipped, and BaseEvent reads it to refuse a new week meanwhile. Space skips to the end while
 * typing and closes the box, clearing the buttons, once the final text is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DialogBox : MonoBehaviour
{
    public string DialogBoxContext = "";

    public Text DialogBoxText;
    private string currentText;
    private bool DialogBoxFinish=false;
    private float TypeSpeed=0.02f;

    GameObject lastSelect;

    ButtonController buttonController;

    /// <summary>
    /// Set when the current queued item is fully shown. EnterInput waits for it, and
    /// DialogBoxShowTextSingle jumps to the item's end when Update sets it early.
    /// </summary>
    private bool DialogBoxSingleFinish;


    /// <summary>
    /// True while the items before the last one of a queue are shown; it selects the list branch of
    /// the Space handling.
    /// </summary>
    private bool isList;
    public static bool isTyping;

    private Coroutine DialogBoxCurCoroutine;
    // Start is called before the first frame update
    void Start()
    {
        lastSelect = new GameObject();
        buttonController = GameObject.Find("ButtonController").GetComponent<ButtonController>();
    }
    public void Awake()
    {
        DialogBoxText = GameObject.FindWithTag("DialogBox").GetComponentInChildren<Text>();

    }
    public void Run(string textToType)
    {
        isTyping = true;
        Debug.Log("DialogBox.cs:isTyping = true;");
        DialogBoxContext = textToType;
        // A text still typing gives way to this one, so two typers never write into the box.
        if (DialogBoxCurCoroutine != null)
        {
            StopCoroutine(DialogBoxCurCoroutine);
        }
        DialogBoxCurCoroutine = StartCoroutine(DialogBoxShowText(textToType));
    }
    /// <summary>
    /// Unlike the string overload, this does not stop a coroutine that is already running.
    /// </summary>
    public void Run(Queue textToType)
    {
        isTyping = true;
        DialogBoxCurCoroutine = StartCoroutine(DialogBoxShowTextList(textToType));
    }
    // Update is called once per frame
    void Update()
    {
        // Any selected UI element is deselected every frame.
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
        else
        {
            lastSelect = EventSystem.current.currentSelectedGameObject;
        }
        //玩家按下空格后就会分成两个功能

        if (gameObject.activeSelf)
        {
            //关闭对话框
            if (Input.GetKeyDown(KeyCode.Space) && DialogBoxFinish)
            {
                Debug.Log("DialogBox: closebox");
                gameObject.SetActive(false);
                buttonController.ClearAllButton();

                DialogBoxText.text = "";
                isTyping = false;
            }
            //转换为显示全部对话
            else if (Input.GetKeyDown(KeyCode.Space) && !isList)
            {
                // Stopping the typer leaves DialogBoxFinish false, so it is set here and the next
                // Space closes the box.
                StopCoroutine(DialogBoxCurCoroutine);
                Debug.Log("DialogBox: shutdownCoroutine!");
                DialogBoxText.text = DialogBoxContext;
                DialogBoxFinish = true;
                isTyping = false;


            }

            else if (Input.GetKeyDown(KeyCode.Space) && isList)
            {
                // Only marks the item done; the list coroutine finishes writing it and waits at
                // EnterInput for another Space.
                DialogBoxText.text = DialogBoxContext;
                DialogBoxSingleFinish = true;
                isTyping = false;
            }
        }


    }
    IEnumerator DialogBoxShowText(string textToType)
    {

        for (int i = 0; i < textToType.Length; i++)
        {
            if (i == 0)
            {
                DialogBoxFinish = false;
            }
            // Substring(0, i + 1) shows the first i+1 characters: for "abc" the box reads "a",
            // then "ab", then "abc".
            currentText = textToType.Substring(0, i + 1);
            DialogBoxText.text = currentText;
            yield return new WaitForSeconds(TypeSpeed);
            if (i == textToType.Length - 1)
            {
                // Set only after the last character's delay, so a Space during that final wait
                // still takes the skip branch.
                DialogBoxFinish = true;
                Debug.Log("DialogBox.cs: DialogBoxSingleFinish = true;");
            }
        }
        isTyping = false;
    }

    IEnumerator DialogBoxShowTextList(Queue textToType)
    {
        isList = true;
        // Counts down so the last item is recognised. With three items, the first two take the
        // per-item path and the third goes through DialogBoxShowText.
        int remainIndex = textToType.Count;
        // The queue is iterated, not dequeued, so it keeps its items; an empty queue just clears
        // isTyping.
        foreach (string item in textToType)
        {
            Debug.Log(remainIndex);
            DialogBoxContext = item;
            if (remainIndex != 1)
            {
                yield return StartCoroutine(DialogBoxShowTextSingle(item));
                yield return EnterInput();

            }
            else
            {
                Debug.Log("DialogBox.cs: DialogBoxShowText(item)");
                isList = false;
                yield return StartCoroutine(DialogBoxShowText(item));

            }

            remainIndex--;
        }
        isTyping = false;
    }
    IEnumerator DialogBoxShowTextSingle(string textToType)
    {

        for (int i = 0; i < textToType.Length; i++)
        {
            if (i == 0)
            {
                DialogBoxSingleFinish = false;
                // Cleared so that Space pressed mid-list skips typing instead of closing the box.
                DialogBoxFinish = false;
            }
            if (DialogBoxSingleFinish)
            {
                // Jumps to the final index, so the whole item is written at once and the loop ends
                // after one more delay.
                i = textToType.Length - 1;
            }
            currentText = textToType.Substring(0, i + 1);
            DialogBoxText.text = currentText;
            yield return new WaitForSeconds(TypeSpeed);
            if (i == textToType.Length - 1)
            {
                DialogBoxSingleFinish = true;
            }
        }
    }
    IEnumerator EnterInput()
    {
        yield return new WaitUntil(() => Input.GetKeyDown(KeyCode.Space) && DialogBoxSingleFinish);

    }
}
