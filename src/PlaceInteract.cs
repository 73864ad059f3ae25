using UnityEngine;

/// <summary>
/// Placeinteraction Exam, Laboratory, Library and Mentor
/// When the character walk in particular places, the buttons appear
/// </summary>

abstract public class PlaceInteract : MonoBehaviour
{
    public GameObject Button;
    private bool isPlayerInSign = false;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        // J interacts only while the player is inside the trigger and no dialog is typing.
        if(Input.GetKeyDown(KeyCode.J) && isPlayerInSign && !DialogBox.isTyping)
        {
            Button.SetActive(false);
            Interact();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the player's BoxCollider2D counts, so a second collider of another type on the
        // player does not double-trigger enter or exit.
        if(other.gameObject.CompareTag("Player") && other.GetType().ToString()=="UnityEngine.BoxCollider2D")
        {
            isPlayerInSign = true;
            Button.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.CompareTag("Player") && other.GetType().ToString()=="UnityEngine.BoxCollider2D")
        {
            isPlayerInSign = false;
            Button.SetActive(false);
            // Leaving clears the typing flag so J works again at the next place.
            DialogBox.isTyping = false;
            GetOut();
        }
    }

    abstract public void GetOut();

    abstract public void Interact();
}
