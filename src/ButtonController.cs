/*
 * Creates and removes the action buttons shown with the dialog box. Each button is a clone of the
 * scene object named ButtonModel, stacked upward under this object. Its name is recorded so
 * ClearAllButton can find and destroy it and restart the stacking.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class ButtonController : MonoBehaviour
{
    private List<string> ButtonNameList;
    private int ButtonNumber;
    public ButtonController()
    {
        ButtonNameList = new List<string>();
        ButtonNumber = 0;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The name is the uniqueness key: if any scene object already has ButtonName, nothing is
    /// created and false is returned.
    /// </summary>
    public bool AddOneButton(Action ButtonFunc, string ButtonName, string MyButtonText)
    {
        if (GameObject.Find(ButtonName) == null)
        {
            ButtonNameList.Add(ButtonName);
            GameObject button = UnityEngine.Object.Instantiate(GameObject.Find("ButtonModel"));
            button.name = ButtonName;
            button.transform.SetParent(transform);
            // Rows are 120 units apart starting at −400: the first button sits at −400, the second
            // at −280, the third at −160.
            button.transform.localPosition = new Vector3(0, -400 + ButtonNumber * 120, 0);
            button.transform.localScale = new Vector3(1, 1, 1);

            ButtonNumber = ButtonNumber + 1;

            Text myButtonText = button.GetComponentInChildren<Text>();
            myButtonText.text = MyButtonText;
            Button myButton = button.GetComponent<Button>();
            myButton.onClick.AddListener(() =>
            {
                ButtonFunc();
            });
            return true;
        }
        else
        {
            Debug.Log("have this button now");
            return false;
        }

    }
    public void ClearAllButton()
    {
        // Lookup is by name, so a button that is already gone is skipped instead of failing.
        for (int i = 0; i < ButtonNumber; i++)
        {
            GameObject button = GameObject.Find(ButtonNameList[i]);
            if (button != null)
            {
                UnityEngine.Object.Destroy(button);
            }

        }
        ButtonNameList.Clear();
        ButtonNumber = 0;
    }
}
