/*
 * Loads a scene by build index, first restoring Time.timeScale to 1, because the time scale
 * carries over between scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour
{
    public void LoadByIndex(int sceneIndex)
    {
        Time.timeScale = 1f;

        SceneManager.LoadScene(sceneIndex);
    }
}
