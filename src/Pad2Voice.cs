/*
 * Plays a narration clip with timed subtitles when the scene starts. The first F press replaces it
 * with a second clip and its own subtitle set. Update handles Escape, which pauses or resumes the
 * audio, and F, which stops sequence 1 through the saved coroutine handle and starts sequence 2.
 * The subtitle-disable flag is copied from the MechController every frame but is only read when a
 * sequence begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pad2Voice : MonoBehaviour
{
    AudioSource source;

    public AudioClip pad2_1;
    public AudioClip pad2_2;

    public GameObject background;
    public Text subtitleText;

    /// <summary>
    /// These strings are private and not serialized, so the Inspector never stores them; the
    /// displayed text comes only from these initializers.
    /// </summary>
    [TextArea]
    string pad2_1_text1 = "Yeesh, I've heard of renting server space";

    [TextArea]
    string pad2_1_text2 = "but this is ridiculous!";

    [TextArea]
    string pad2_1_text3 = "Get it?";

    [TextArea]
    string pad2_1_text4 = "*snort*";

    [TextArea]
    string pad2_1_text5 = "Oh don't mind me just trying to lighten the mood.";

    [TextArea]
    string pad2_1_text6 = "*chucking* Oh man… Oh right, the advice.";

    [TextArea]
    string pad2_1_text7 = "You might find yourself a little bogged down";

    [TextArea]
    string pad2_1_text8 = "waiting for your duckelgangers to do what they gotta do.";

    [TextArea]
    string pad2_1_text9 = "Luckily, you’re in an actual time machine";

    [TextArea]
    string pad2_1_text10 = "so whenever you're bored";

    [TextArea]
    string pad2_1_text11 = "just hold down ‘V’ to speed up the clock!";

    /// <summary>
    /// Tracks the pause state set by this script's own Escape handling and resume button, not the
    /// AudioSource's actual state.
    /// </summary>
    bool isPaused = false;

    bool didTravel = false;

    public MechController mechController;
    bool subtitlesDisabled;

    Coroutine coroutine;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        source.PlayOneShot(pad2_1);
        subtitlesDisabled = mechController.subtitlesDisabled;
        // The waits in the sequence are the only link between text and audio, and nothing reads
        // the clip's playback position. Changing a clip means retiming the waits; sequence 1
        // totals 24.5 seconds.
        coroutine = StartCoroutine(displaySubtitleSequence1());
    }

    // Update is called once per frame
    void Update()
    {
        subtitlesDisabled = mechController.subtitlesDisabled;

        // Escape pauses or resumes only the audio, so the subtitle coroutine keeps advancing while
        // the audio is paused.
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

        if (Input.GetKeyDown(KeyCode.F) && !didTravel)
        {
            didTravel = true;
            // Stopping sequence 1 early skips its closing lines, so sequence 2 clears the text and
            // hides the background itself when it ends.
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(displaySubtitleSequence2());
        }
    }

    public void resumeButtonPressed()
    {
        source.UnPause();
        isPaused = false;
    }

    IEnumerator displaySubtitleSequence1()
    {
        // When subtitles are disabled the text is still written; only the background is left
        // inactive.
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        subtitleText.text = pad2_1_text1;

        // WaitForSeconds counts scaled time, so a change to Time.timeScale stretches or shrinks
        // these waits while the audio plays on at its own rate.
        yield return new WaitForSeconds(2f);

        subtitleText.text = pad2_1_text2;

        yield return new WaitForSeconds(2f);

        subtitleText.text = pad2_1_text3;

        yield return new WaitForSeconds(0.5f);

        subtitleText.text = pad2_1_text4;

        yield return new WaitForSeconds(1f);

        subtitleText.text = pad2_1_text5;

        yield return new WaitForSeconds(2f);

        subtitleText.text = pad2_1_text6;

        yield return new WaitForSeconds(3.5f);

        subtitleText.text = pad2_1_text7;

        yield return new WaitForSeconds(3f);

        subtitleText.text = pad2_1_text8;

        yield return new WaitForSeconds(3f);

        subtitleText.text = pad2_1_text9;

        yield return new WaitForSeconds(3f);

        subtitleText.text = pad2_1_text10;

        yield return new WaitForSeconds(1.5f);

        subtitleText.text = pad2_1_text11;

        yield return new WaitForSeconds(3f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    IEnumerator displaySubtitleSequence2()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        // Stop also cuts off a clip started with PlayOneShot on this source, so the two narrations
        // do not overlap.
        source.Stop();
        source.PlayOneShot(pad2_2);

        subtitleText.text = pad2_2_text1;

        yield return new WaitForSeconds(2f);

        subtitleText.text = pad2_2_text2;

        yield return new WaitForSeconds(4f);

        subtitleText.text = pad2_2_text3;

        yield return new WaitForSeconds(3f);

        subtitleText.text = pad2_2_text4;

        yield return new WaitForSeconds(2f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    [TextArea]
    string pad2_2_text1 = "While you’re waiting on your ducklegangers";

    [TextArea]
    string pad2_2_text2 = "do make sure to enjoy the sight of the incredible Pyramids of Giza.";

    [TextArea]
    string pad2_2_text3 = "Who knows what lies within these ancient tombs?";

    [TextArea]
    string pad2_2_text4 = "Certainly not packing peanuts.";
}
