using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuController : MonoBehaviour
{
    #region Data
    private string levelName;
    public GameObject pauseMenu;
    public GameObject controllScreen;
    public bool isPaused;
    public AudioSource source;

    // uses Main Menu UI Buttons Script (from Unity Assets) Reference
    private Button resetButton;
    private Button resumeButton;

    #endregion

    #region Operations
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        levelName = currentScene.name;
    }

    // Update is called once per frame
    void Update()
    {
        // if user clicked esc button, pause menu screen will show up
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles between paused and running here. There is no separate controls-screen
            // step, because ResumeLevel also hides that screen.
            if (isPaused)
            {
                ResumeLevel();
                source.UnPause();
            }
            else
            {
                isPaused = true;
                pauseMenu.SetActive(true);
                // Time.timeScale does not stop AudioSource playback, so the source is paused by
                // hand with the time scale.
                source.Pause();
                Time.timeScale = 0f;
            }
        }
    }

    public void ResumeLevel()
    {
        isPaused = false;
        pauseMenu.SetActive(false);
        controllScreen.SetActive(false);
        Time.timeScale = 1f;
        source.UnPause();
    }

    public void ResetLevel()
    {
        // The time scale carries over into the reloaded scene, so it must be back at 1 before
        // loading.
        Time.timeScale = 1f; // need to put this, 0f then will keep f.up
        SceneManager.LoadScene(levelName);
    }
    #endregion

}
