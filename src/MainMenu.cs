/*
 * Drives the main menu. Starting the game loads the scene named "Comic", quitting exits the
 * application, and the controls screen opens from a button and closes with Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // namespace for manaing scenes

public class MainMenu : MonoBehaviour
{
    [SerializeField] GameObject controllsScreen;
    bool isControllsScreenOpen;

    void Start()
    {
        isControllsScreenOpen = false;
    }


    void Update()
    {
        // Escape closes the screen only after ShowControls has set the flag.
        if (Input.GetKeyDown(KeyCode.Escape) && isControllsScreenOpen)
        {
            controllsScreen.gameObject.SetActive(false);
            isControllsScreenOpen = false;
        }
    }

    public void StartGame(){
        SceneManager.LoadScene("Comic");
    }

    public void ShowControls(){
        controllsScreen.gameObject.SetActive(true);
        isControllsScreenOpen = true;
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
