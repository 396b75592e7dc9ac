using UnityEngine;

public class CameraAnimation : MonoBehaviour
{

    //This script creates a animation for the camera when the player is moving

    public Character playerController;
    public Animation anim;
    bool left;
    bool right;

    private void CameraAnimations()
    {
        if (!playerController.inFastForwardMode && playerController.isGrounded && playerController.isWalking)
        {
            if (left && !anim.isPlaying)
            {
                anim.Play("walkLeft");
                left = false;
                right = true;
            }
            // Play sets isPlaying at once, so this waits for walkLeft to finish rather than
            // replacing it in the same frame.
            if (right && !anim.isPlaying)
            {
                anim.Play("walkRight");
                right = false;
                left = true;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The sway always begins with walkLeft.
        left = true;
        right = false;
    }

    // Update is called once per frame
    void Update()
    {
        CameraAnimations();
    }

}
