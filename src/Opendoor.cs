/*
 * A pressure button that opens a pair of doors while something named Player or tagged PastPlayer
 * stands on it, and closes them a delay after it steps off. The collision callbacks run as
 * coroutines and only set flags. Update reads those flags every frame and calls opendoor or
 * closedoor, which play both door clips forwards or backwards with sounds. A light shows green
 * while open and red while closed. Pressing F stops the clips, restores the door positions and
 * scales captured in Start, and clears the flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Opendoor : MonoBehaviour {

    public GameObject Left;
    public GameObject Right;
    public Light lt;
    public float delay;

    public AudioClip buttonDown;
    public AudioClip buttonUp;
    public AudioClip doorSound;

    private Animation Rightanim;
    private Animation Leftanim;
    private Animation Buttonanim;
    private Vector3 Rightpos;
    private Vector3 Leftpos;
    private Vector3 Rightsca;
    private Vector3 Leftsca;
    private bool isOpened;
    private bool isClicked;
    private bool isCollided;
    private bool isTouched;
    private AudioSource source;
    private AudioSource doorSource;
    private int colcounter;

    private void Awake() {
        source = GetComponent<AudioSource>();
        // The door sound comes from the AudioSource found on Left or one of its parents, apart
        // from the button's own source.
        doorSource = Left.GetComponentInParent<AudioSource>();
    }

    // Use this for initialization
    void Start () {
        Rightanim = Right.GetComponent<Animation>();
        Leftanim = Left.GetComponent<Animation>();
        Rightpos = Right.transform.position;
        Leftpos = Left.transform.position;
        Rightsca = Right.transform.localScale;
        Leftsca = Left.transform.localScale;
    }
	
	void Update () {

        if (Input.GetKeyDown("f")) {
            Rightanim.Stop();
            Leftanim.Stop();
            Right.transform.position = Rightpos;
            Left.transform.position = Leftpos;
            Right.transform.localScale = Rightsca;
            Left.transform.localScale = Leftsca;
            // isClicked stays true until the next opendoor, so exits in the meantime start no
            // close countdown.
            isClicked = true;
            isCollided = false;
            isOpened = false;
            colcounter = 0;
            Rightanim.Stop();
            Leftanim.Stop();

        }



        if (isOpened == true)
        {  lt.color = Color.green;
        }
        else if (isOpened == false)
        {  lt.color = Color.red; }

        // Each branch flips isOpened, so each change fires once: with isCollided true and isOpened
        // false the door opens and sets isOpened, and in the next frame neither branch matches.
        if (isCollided == true && isOpened == false){
            opendoor();
        }else if (isCollided == false && isOpened == true){
            closedoor();
        }

    }

     IEnumerator OnCollisionStay(Collision col)
    { 

        // Each contact step of a player marks the button touched, so a close that is pending
        // from an earlier exit is dropped when the player is back on it.
        if (col.gameObject.name == "Player" || col.gameObject.tag == "PastPlayer")
            isTouched = true;
        if (isOpened == false && col.gameObject.name == "Player")
        {
            // The wait means the open is flagged at least 0.1 s after contact, so Update opens the
            // door in a later frame.
            yield return new WaitForSeconds(0.1f);
            colcounter++;
            isCollided = true;
        }
        else if (isOpened == false && col.gameObject.tag== "PastPlayer")
        {
            yield return new WaitForSeconds(0.1f);
            colcounter++;
            isCollided = true;
        }
    }

    IEnumerator OnCollisionExit(Collision col)
    {
        
            // A countdown starts only for exits while open and since the last open without a
            // reset. After delay seconds the door is flagged to close, unless a player is back
            // on it.
            if (isOpened == true && col.gameObject.name == "Player" && isClicked == false)
            {
                isTouched = false;
                yield return new WaitForSeconds(delay);
                if (!isTouched)
                    isCollided = false;
                colcounter--;
            }

        // This check is separate from the name check above, so a collider that matches both runs
        // both countdowns.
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
        // Speed 1 and time 0 play the open clips forwards from their start, even if a reverse play
        // is still running.
        Rightanim["Rightdooropen"].speed = 1;
        Leftanim["Leftdooropen"].speed = 1;
        Rightanim["Rightdooropen"].time = 0f;
        Leftanim["Leftdooropen"].time = 0f;

        Rightanim.Play("Rightdooropen");
        Leftanim.Play("Leftdooropen");
        source.PlayOneShot(buttonDown, 2f);
        doorSource.PlayOneShot(doorSound, 0.75f);

        isOpened = true;
    }

    void closedoor()
    {

        source.PlayOneShot(buttonUp, 2f);

        isOpened = false;
        // Closing plays the same clips backwards: with speed -1 and time set to the clip length, a
        // 2 s clip runs from 2 s down to 0 s.
        Rightanim["Rightdooropen"].speed = -1;
        Leftanim["Leftdooropen"].speed = -1;
        Rightanim["Rightdooropen"].time = Rightanim["Rightdooropen"].length;
        Leftanim["Leftdooropen"].time = Leftanim["Leftdooropen"].length;

        Rightanim.Play("Rightdooropen");
        Leftanim.Play("Leftdooropen");

        doorSource.PlayOneShot(doorSound, 0.75f);

    }

    //getting the current status of the door
    public bool DoorStatus() {

        // isOpened changes in the frame the animation starts, not when it ends.
        return isOpened;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
    }
}
