/*
 * Holds scene references to UI objects, such as the dialog box and information panel, that other
 * scripts reach through it.
 */
using UnityEngine;

public class UnseenManager : MonoBehaviour
{
    public GameObject DialogBox;
    public GameObject StatusBar;
    public GameObject MessageBox;
    public GameObject Information;
}
