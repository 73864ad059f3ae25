using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// Keeps an EventSystem selection alive so keyboard or controller navigation never loses focus when
/// the player clicks empty space.
/// </summary>
public class InitButton : MonoBehaviour
{
    GameObject lastSelect;

    // Start is called before the first frame update
    void Start()
    {
        lastSelect = new GameObject();
    }

    // Update is called once per frame
    void Update()
    {
        // When nothing is selected, the last remembered object is reselected.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(lastSelect);
        }
        else
        {
            lastSelect = EventSystem.current.currentSelectedGameObject;
        }
    }
}
