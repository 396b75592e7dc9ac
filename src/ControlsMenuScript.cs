/*
 * Shows or hides the serialized controls page by switching its active state.
 */
using UnityEngine;

public class ControlsMenuScript : MonoBehaviour
{
    [SerializeField] GameObject controlsPage;


    public void openControls()
    {
        controlsPage.SetActive(true);
    }

    public void closeControls()
    {
        controlsPage.SetActive(false);
    }
}
