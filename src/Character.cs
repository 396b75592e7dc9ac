using UnityEngine;

/// <summary>
/// The player's script as the camera sees it: walking, on the ground, and fast-forwarding. Holding V
/// speeds up the clock.
/// </summary>
public class Character : MonoBehaviour
{
    public bool isWalking { get; private set; }
    public bool isGrounded { get; private set; }
    public bool inFastForwardMode { get; private set; }

    [SerializeField]
    private float fastForwardScale = 2f;
    private int contacts;

    // Update is called once per frame
    void Update()
    {
        isWalking = Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0;

        bool wasFastForward = inFastForwardMode;
        inFastForwardMode = Input.GetKey(KeyCode.V);
        // A time scale of 0 belongs to the pause menus, so it is left alone.
        if (Time.timeScale != 0)
        {
            if (inFastForwardMode)
                Time.timeScale = fastForwardScale;
            else if (wasFastForward)
                Time.timeScale = 1f;
        }
    }

    // Grounded while touching at least one body
    void OnCollisionEnter(Collision col)
    {
        contacts++;
        isGrounded = true;
    }

    void OnCollisionExit(Collision col)
    {
        contacts--;
        isGrounded = contacts > 0;
    }
}
