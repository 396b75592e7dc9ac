/*
 * Shows a pause overlay when Escape is pressed, freezing the game by setting Time.timeScale to 0
 * and hiding the object named "MechCanvas" while paused. Each Escape press picks one of three
 * outcomes from isPaused and isControlScreenOpen: leave the controls screen for the pause menu,
 * resume, or pause. ResetLevel and ExitGame set the time scale back to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    #region Data
    [SerializeField]
    private GameObject pauseMenu;
    [SerializeField]
    private GameObject controllScreen;
    private GameObject mechCanvas;
    [SerializeField]
    private Sprite highlight;
    private bool isPaused;
    [SerializeField]
    private bool isControlScreenOpen;
    private string levelName;

    // uses Main Menu UI Buttons Script (from Unity Assets) Reference
    private Button resumeButton;

    #endregion

    #region Operations
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        levelName = currentScene.name;

        isPaused = false;
        isControlScreenOpen = false;
        // Looked up once by name; if no active object called "MechCanvas" exists, mechCanvas stays
        // null and ShowPauseMenu and ResumeLevel fail at SetActive.
        mechCanvas = GameObject.Find("MechCanvas");
    }

    // Update is called once per frame
    void Update()
    {
        // if user clicked esc button, pause menu screen will show up
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape while the controls screen is open goes back to the pause menu only; isPaused
            // stays true and time stays frozen.
            if(isPaused && isControlScreenOpen)
            {
                controllScreen.SetActive(false);
                isControlScreenOpen = false;
                pauseMenu.SetActive(true);
            }
            else if (isPaused && !isControlScreenOpen)
            {
                ResumeLevel();
            }
            else
            {
                ShowPauseMenu();
            }
            
        }
    }

    public void ShowPauseMenu()
    {
        isPaused = true;
        pauseMenu.SetActive(true);
        // A scale of 0 halts deltaTime-driven movement and FixedUpdate until ResumeLevel sets it
        // back to 1.
        Time.timeScale = 0f;
        mechCanvas.SetActive(false);
    }

    public void ResumeLevel()
    {
        isPaused = false;
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        mechCanvas.SetActive(true);
    }

    public void ResetLevel()
    {
        // Time.timeScale is global and survives a scene load, so the reloaded level would
        // otherwise start frozen.
        Time.timeScale = 1f; // need to put this, 0f then will keep f.up
        SceneManager.LoadScene(levelName);
    }

    public void ShowControls()
    {
        controllScreen.SetActive(true);
        pauseMenu.SetActive(false);
        // isPaused is left as it is, so the next Escape takes the controls branch in Update.
        isControlScreenOpen = true;
    }

    public void ExitGame()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("MainMenu");
    }
    #endregion

}
