using UnityEngine;

public class Button : MonoBehaviour
{
    private Transform polySurface3; //This is the transform of the mesh that has the material
    private MeshRenderer meshRenderer;
    public Material pressRed; //Material of the button unpressed
    public Material pressGreen; //Material of the button pressed
    public bool isPressed = false;

    void Start()
    {
        buttonMaterialSetUp();
    }


    //Either player or the past player presses button
    void OnCollisionEnter(Collision col)
    {
        // Only non-trigger collisions reach this, so a Rigidbody must be involved.
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PastPlayer")
        {
            meshRenderer.material = pressGreen;
            isPressed = true;
        }
    }

    //Either player or past player unpresses button
    void OnCollisionExit(Collision col)
    {
        // The flag is not a count, so the first tagged body to leave unpresses the button even if
        // another tagged body remains.
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PastPlayer")
        {
            meshRenderer.material = pressRed;
            isPressed = false;
        }
    }

    //Whether a player or past player is on the button
    public bool pressCheck()
    {
        return isPressed;
    }

    //This function changes the button to its unpressed state
    private void buttonMaterialSetUp()
    {
        // Find returns null if either child name is missing, so this line throws for a button
        // without that hierarchy.
        polySurface3 = this.transform.Find("polySurface1").transform.Find("polySurface3").transform;
        meshRenderer = polySurface3.GetComponent<MeshRenderer>();
        meshRenderer.material = pressRed;
    }
}
