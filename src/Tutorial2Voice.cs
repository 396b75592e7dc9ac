/*
 * Narrates a scene in two parts with timed subtitles. Sequence 1 starts its own clip from Start,
 * and the first F press stops it and starts sequence 2 with the second clip. Escape and the resume
 * button toggle the audio pause only. The shared coroutine handle lets Update stop whichever
 * sequence is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial2Voice : MonoBehaviour
{
    AudioSource source;
    public AudioClip tutorial2_1;
    public AudioClip tutorial2_2;

    public GameObject background;
    public Text subtitleText;

    /// <summary>
    /// Private and unserialized, so this text comes only from these initializers.
    /// </summary>
    [TextArea]
    string tutorial2_1_text1 = "Kinda cramped quarters, sorry about that.";

    [TextArea]
    string tutorial2_1_text2 = "The boys upstairs won’t give us more money until we’ve shown some results.";

    [TextArea]
    string tutorial2_1_text3 = "So we’re multi-tasking!";

    [TextArea]
    string tutorial2_1_text4 = "You’ll be using the research team’s space and storage closets while they’re at lunch!";

    [TextArea]
    string tutorial2_1_text5 = "Teamwork makes the dream work!";

    [TextArea]
    string tutorial2_2_text1 = "Just make sure to not be seen by your duckelganger!";

    [TextArea]
    string tutorial2_2_text2 = "I can’t tell you how to do that since that would be tampering with the results";

    [TextArea]
    string tutorial2_2_text3 = "but fun fact, ducks CAN walk backwards!";

    [TextArea]
    string tutorial2_2_text4 = "Wink.";

    [TextArea]
    string tutorial2_2_text5 = "um I have to say ‘wink’";

    [TextArea]
    string tutorial2_2_text6 = "so that you’ll know I’m winking.";

        [TextArea]
    string tutorial2_2_text7 = "Wink!";

    bool isPaused = false;

    /// <summary>
    /// Set once the switch happens, so sequence 2 starts at most once and later F presses are
    /// ignored.
    /// </summary>
    bool didTimeTravel = false;

    Coroutine coroutine;

    public MechController mechController;
    bool subtitlesDisabled;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        // No audio is played here. Sequence 1 starts its own clip in its first step, which runs in
        // this same frame because StartCoroutine runs up to the first yield at once.
        subtitlesDisabled = mechController.subtitlesDisabled;
        coroutine = StartCoroutine(displaySubtitleSequence1());
    }

    void Update()
    {
        subtitlesDisabled = mechController.subtitlesDisabled;

        if (Input.GetKeyDown("escape"))
        {
            if (isPaused)
            {
                source.UnPause();
                isPaused = false;
            }
            else
            {
                source.Pause();
                isPaused = true;
            }
        }

        if(!didTimeTravel && Input.GetKeyDown("f")){
            // If sequence 1 is still running it is cut off before its cleanup lines; sequence 2
            // ends with the same cleanup.
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(displaySubtitleSequence2());
            didTimeTravel = true;
        }
    }

    public void ResumeButtonPressed()
    {
        source.UnPause();
        isPaused = false;
    }

    IEnumerator displaySubtitleSequence1()
    {

        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        source.PlayOneShot(tutorial2_1);

        subtitleText.text = tutorial2_1_text1;

        // Sequence 1 lasts 15 seconds (2 + 4 + 2 + 5 + 2) of scaled time; the waits alone decide
        // when each line appears.
        yield return new WaitForSeconds(2f);

        subtitleText.text = tutorial2_1_text2;

        yield return new WaitForSeconds(4f);

        subtitleText.text = tutorial2_1_text3;

        yield return new WaitForSeconds(2f);

        subtitleText.text = tutorial2_1_text4;

        yield return new WaitForSeconds(5f);

        subtitleText.text = tutorial2_1_text5;

        yield return new WaitForSeconds(2f);

        subtitleText.text = string.Empty;

        background.SetActive(false);
    }

    IEnumerator displaySubtitleSequence2()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }
        // Stop also ends the first clip if it is still playing, so the two narrations do not
        // overlap.
        source.Stop();
        source.PlayOneShot(tutorial2_2);

        subtitleText.text = tutorial2_2_text1;

        yield return new WaitForSeconds(3f);

        subtitleText.text = tutorial2_2_text2;

        yield return new WaitForSeconds(4f);

        subtitleText.text = tutorial2_2_text3;

        yield return new WaitForSeconds(3f);

        subtitleText.text = tutorial2_2_text4;

        // One-second waits hold the single-word lines; sequence 2 lasts 16 seconds in all.
        yield return new WaitForSeconds(1f);

        subtitleText.text = tutorial2_2_text5;

        yield return new WaitForSeconds(2f);

        subtitleText.text = tutorial2_2_text6;

        yield return new WaitForSeconds(2f);

        subtitleText.text = tutorial2_2_text7;

        yield return new WaitForSeconds(1f);

        subtitleText.text = string.Empty;

        background.SetActive(false);
    }

    /// <summary>
    /// Pauses the source for one second of scaled time and resumes it; isPaused is not changed.
    /// </summary>
    IEnumerator pauseAudio()
    {
        source.Pause();
        yield return new WaitForSeconds(1f);
        source.UnPause();
    }
}
