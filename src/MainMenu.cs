using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour
{
    public static int sceneNumber;
    public GameObject interlude;
    public Animator animator;
    private GameObject mainMenu;

    public UnseenManager unseenManager;
    // Start is called before the first frame update
    void Start()
    {
        unseenManager = GameObject.FindWithTag("UnseenManager").GetComponent<UnseenManager>();
        mainMenu = GameObject.Find("MainMenu");
        // sceneNumber is static, so it outlives the scene load in LoadGameScene; reloading the menu
        // after a game has started shows the status bar and message box again.
        if (sceneNumber == 1)
        {
            Debug.Log("show unssen");
            unseenManager.StatusBar.SetActive(true);
            unseenManager.MessageBox.SetActive(true);
        }
        // The interlude is looked up by the "Start" tag and only logged.
        interlude = GameObject.FindGameObjectWithTag("Start");
        if (interlude != null)
        {
            Debug.Log("Find interlude");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayGame()
    {
        if (mainMenu != null)
        {
            mainMenu.SetActive(false);
        }
        if (animator != null)
        {
            animator.SetTrigger("Start");
            StartCoroutine(LoadGameScene());
        }
        else
        {
            Debug.Log("Can't find animator");
        }

    }
    /// <summary>
    /// Waits one real-time second so the "Start" animation can play, then loads scene 1. The menu
    /// object hides itself half a second later. Realtime waits keep working when Time.timeScale is
    /// zero.
    /// </summary>
    IEnumerator LoadGameScene()
    {
        yield return new WaitForSecondsRealtime(1f);
        Debug.Log("Test");
        SceneManager.LoadScene(1);
        // Set after LoadScene. The new scene is not loaded until the end of this frame, so its
        // Start already sees 1.
        sceneNumber = 1;
        yield return new WaitForSecondsRealtime(0.5f);
        gameObject.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
