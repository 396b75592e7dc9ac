using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Openbabygate : MonoBehaviour {

    public GameObject Door;
    public float delay;

    public AudioClip buttonDown;
    public AudioClip buttonUp;
    public AudioClip doorSound;

    private Animation Dooranim;
    private Vector3 Doorpos;
    private bool isOpened;
    private bool isClicked;
    private bool isCollided;
    private bool isTouched;
    private AudioSource source;
    private int colcounter;

    private void Awake() {
        source = GetComponent<AudioSource>();
    }

    // Use this for initialization
    void Start () {
        Dooranim = Door.GetComponent<Animation>();
        Doorpos = Door.transform.position;
    }
	
	void Update () {

        if (Input.GetKeyDown("f"))
        {
            // A stopped animation keeps its current pose, so the position captured in Start is put
            // back.
            Dooranim.Stop();
            Door.transform.position = Doorpos;
            isClicked = true;
            isCollided = false;
            isOpened = false;
            colcounter = 0;
            Dooranim.Stop();

        }

        if (isCollided == true && isOpened == false)
        {
            opendoor();
        }
        else if (isCollided == false && isOpened == true)
        {
            closedoor();
        }

    }

        /// <summary>
        /// Runs as a coroutine. The open flag is checked first, and only 0.1 s later is the gate
        /// marked as touched, so Update opens it in a later frame.
        /// </summary>
        IEnumerator OnCollisionStay(Collision col)
    {

        // Each contact step of a player marks the button touched, so a close that is pending
        // from an earlier exit is dropped when the player is back on it.
        if (col.gameObject.name == "Player" || col.gameObject.tag == "PastPlayer")
            isTouched = true;
        if (isOpened == false && col.gameObject.name == "Player")
        {
            yield return new WaitForSeconds(0.1f);
            colcounter++;
            isCollided = true;
        }
        else if (isOpened == false && col.gameObject.tag == "PastPlayer")
        {
            yield return new WaitForSeconds(0.1f);
            colcounter++;
            isCollided = true;
        }
    }

    IEnumerator OnCollisionExit(Collision col)
    {

        if (isOpened == true && col.gameObject.name == "Player" && isClicked == false)
        {
            // The gate is flagged to close only delay seconds after leaving. isClicked stays true
            // from a reset until the next open, so exits right after a reset are ignored.
            isTouched = false;
            yield return new WaitForSeconds(delay);
            if (!isTouched)
                isCollided = false;
            colcounter--;
        }

        if (isOpened == true && col.gameObject.tag == "PastPlayer" && isClicked == false)
        {
            isTouched = false;
            yield return new WaitForSeconds(delay);
            if (!isTouched)
                isCollided = false;
            colcounter--;

        }


    }

    void opendoor()
    {

        isClicked = false;
        Dooranim["Babygateopen"].speed = 1;
        Dooranim["Babygateopen"].time = 0f;

        Dooranim.Play("Babygateopen");

        source.PlayOneShot(buttonDown, 2f);
        source.PlayOneShot(doorSound);


        isOpened = true;
    }

    void closedoor()
    {

        source.PlayOneShot(buttonUp, 2f);

        isOpened = false;
        // Closing plays the opening clip backwards from its end instead of using a separate clip.
        Dooranim["Babygateopen"].speed = -1;
        Dooranim["Babygateopen"].time = Dooranim["Babygateopen"].length;

        Dooranim.Play("Babygateopen");

        source.PlayOneShot(doorSound);

    }

    //getting the current status of the door
    public bool DoorStatus()
    {

        return isOpened;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
    }
}
