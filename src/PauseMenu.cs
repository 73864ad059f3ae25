using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// when "ESC" pauseMenuUI will appear
/// the time will seem to stop runnning
/// </summary>

public class PauseMenu : MonoBehaviour
{
    public static bool GameIsPause = false;
    public GameObject pauseMenuUI;
    public UnseenManager unseenManager;
    void Awake()
    {
        unseenManager = GameObject.FindWithTag("UnseenManager").GetComponent<UnseenManager>();
    }

    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(GameIsPause)
            {
                // Escape toggles between pause and resume.
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        unseenManager.StatusBar.SetActive(true);
        Time.timeScale = 1f;
        GameIsPause = false;
    }

    public void Pause()
    {
        unseenManager.StatusBar.SetActive(false);
        // The message box is hidden on pause and is not reopened by Resume.
        unseenManager.MessageBox.SetActive(false);
        pauseMenuUI.SetActive(true);
        // timeScale 0 freezes scaled time and physics, but Update and input still run, so Escape
        // can still resume.
        Time.timeScale = 0f;
        GameIsPause = true;
    }

    public void MainMenuFunc()
    {
        // Time scale, pause state and the project are static or global and survive a scene load,
        // so they are reset before leaving; a project holds the objects of the scene it was built in.
        GameIsPause = false;
        StatusController.myProject = null;
        Time.timeScale = 1f;
        MainMenu.sceneNumber = 0;
        SceneManager.LoadScene("Menu");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
    
}
