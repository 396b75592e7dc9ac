/*
 * Polls three buttons each frame and raises the Level1Buttons event the first time all three are
 * pressed at once.
 */
using UnityEngine;

public class ButtonTrigger : MonoBehaviour
{

    public GameObject Button0;
    public GameObject Button1;
    public GameObject Button2;
    private int spawn;
    
    // Update is called once per frame
    void Update()
    {
        if (Button0.GetComponent<Button>().pressCheck() && Button1.GetComponent<Button>().pressCheck() && Button2.GetComponent<Button>().pressCheck() && spawn == 0)
        {
            // Stays 1 afterwards, so the event fires at most once, even if the buttons are
            // released and pressed again.
            spawn = 1;
            EventManager.TriggerEvent("Level1Buttons");
        }
    }
}
