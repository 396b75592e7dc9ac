/*
 * Drives five narration clips with timed subtitles for one scene, starting the first clip and
 * sequence 1 from Start. Update starts sequence 4 on the first F press and sequence 5 the first
 * time the iteration counter text reads "5". Each trigger first stops whichever sequence the
 * shared coroutine handle points to. Sequences 2 to 5 stop the source before playing their own
 * clip, so a new narration replaces the old one. Escape and the resume button toggle only the
 * audio pause, not the subtitle timing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Switch1Voice : MonoBehaviour
{
    AudioSource source;
    public AudioClip Switch1_1;
    public AudioClip Switch1_2;
    public AudioClip Switch1_3;
    public AudioClip Switch1_4;
    public AudioClip Switch1_5;

    public GameObject background;
    public Text subtitleText;

    /// <summary>
    /// Private and unserialized, so the subtitle text lives only in these initializers, not in the
    /// Inspector.
    /// </summary>
    [TextArea]
    string Switch1_1_text1 = "Alright, this one's a really big level.";

    [TextArea]
    string Switch1_1_text2 = "There's no shame in just getting your bearings straight first.";

    [TextArea]
    string Switch1_1_text3 = "Just ignore the tremendous amount of pressure";

    [TextArea]
    string Switch1_1_text4 = "that everyone's putting you under to succeed immediately";

    [TextArea]
    string Switch1_1_text5 = "so that billions of dollars don't go down the drain";

    [TextArea]
    string Switch1_1_text6 = "okay?";

    [TextArea]
    string Switch1_1_text7 = "Just ignore all of it!";

    [TextArea]
    string Switch1_1_text8 = "It's so easy!";

    [TextArea]
    string Switch1_2_text1 = "Yeah, you know what";

    [TextArea]
    string Switch1_2_text2 = "just go ahead and relax";

    [TextArea]
    string Switch1_2_text3 = "as you float on down the Nile River.";

    [TextArea]
    string Switch1_3_text1 = "This one’s a big level,";

    [TextArea]
    string Switch1_3_text2 = "so if you ever get bored";

    [TextArea]
    string Switch1_3_text3 = "hold down V to pass the time a little quicker.";

    [TextArea]
    string Switch1_3_text4 = "It really helps when you’ve got nothing to do but";

    [TextArea]
    string Switch1_3_text5 = "be alone with your own thoughts and the crippling pressure of existence.";

    [TextArea]
    string Switch1_3_text6 = "Trust me.";

    [TextArea]
    string Switch1_4_text1 = "Thankfully,";

    [TextArea]
    string Switch1_4_text2 = "with the help of a tachyon radio and a room that is";

    [TextArea]
    string Switch1_4_text3 = "technically speaking, in the 5th dimension,";

    [TextArea]
    string Switch1_4_text4 = "I can talk to you guys despite the time travel!";

    [TextArea]
    string Switch1_4_text5 = "A lot of people told me it would be easier to just not talk to you guys,";

    [TextArea]
    string Switch1_4_text6 = "but I wanted to be with you every step of the way!";

    [TextArea]
    string Switch1_4_text7 = "Well, in voice, at least.";

    [TextArea]
    string Switch1_5_text1 = "Oh, look at you,";

    [TextArea]
    string Switch1_5_text2 = "just a little flock, all waddling together,";

    [TextArea]
    string Switch1_5_text3 = "following your own adorably paradoxical little tail";

    [TextArea]
    string Switch1_5_text4 = "oh this is so cute!";

    [TextArea]
    string Switch1_5_text5 = "oh, I needed that.";

    /// <summary>
    /// isPaused reflects only this script's Escape toggle and resume button; it never reads the
    /// AudioSource.
    /// </summary>
    [TextArea]

    bool isPaused = false;

    /// <summary>
    /// Holds the running sequence so a later trigger can stop it; each trigger overwrites it with
    /// the new one.
    /// </summary>
    Coroutine coroutine;

    public Text iterCountText;

    /// <summary>
    /// Each triggered sequence plays at most once per scene load, even while its condition stays
    /// true.
    /// </summary>
    bool didPlaySequence4 = false;
    bool didPlaySequence5 = false;

    public MechController mechController;
    bool subtitlesDisabled;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        source.PlayOneShot(Switch1_1);
        subtitlesDisabled = mechController.subtitlesDisabled;
        // Sequence 1 runs 19 seconds in all (1.5 + 3 + 2 + 3 + 2.5 + 1 + 3 + 3). Its waits, not
        // the clip, decide when each line changes.
        coroutine = StartCoroutine(displaySubtitleSequence1());
    }

    public void resumeButtonPressed()
    {
        // Clears isPaused along with unpausing, so the next Escape press pauses rather than
        // unpausing again.
        source.UnPause();
        isPaused = false;
    }

    void Update()
    {
        // The copied flag is only consulted when a sequence begins, so a change mid-sequence takes
        // effect with the next one.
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

        // If F arrives while sequence 1 is still running, sequence 1 is cut short and its closing
        // lines never run. Sequence 4 ends with the same cleanup.
        if (Input.GetKeyDown("f") && !didPlaySequence4)
        {
            didPlaySequence4 = true;
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(displaySubtitleSequence4());
        }

        // Only the exact string "5" matches. If F and this condition fire in the same frame,
        // sequence 4 starts its clip and first line, then is stopped at once by sequence 5, and
        // its guard keeps it from ever replaying.
        if (iterCountText.text == "5" && !didPlaySequence5)
        {
            didPlaySequence5 = true;
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(displaySubtitleSequence5());
        }
    }

    IEnumerator displaySubtitleSequence1()
    {
        // With subtitles disabled the text is still assigned; only the background stays hidden.
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        subtitleText.text = Switch1_1_text1;

        // WaitForSeconds uses scaled time, so a change to Time.timeScale changes how fast these
        // lines advance while the audio keeps its normal speed.
        yield return new WaitForSeconds(1.5f);

        subtitleText.text = Switch1_1_text2;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_1_text3;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_1_text4;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_1_text5;

        yield return new WaitForSeconds(2.5f);

        subtitleText.text = Switch1_1_text6;

        yield return new WaitForSeconds(1f);

        subtitleText.text = Switch1_1_text7;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_1_text8;

        yield return new WaitForSeconds(3f);

        // A sequence that is stopped early leaves the text and background as they were, until the
        // next sequence finishes.
        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    IEnumerator displaySubtitleSequence2()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        // Stop halts anything already playing on this source, including earlier PlayOneShot clips,
        // before the new clip starts.
        source.Stop();
        source.PlayOneShot(Switch1_2);

        subtitleText.text = Switch1_2_text1;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_2_text2;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_2_text3;

        yield return new WaitForSeconds(3f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    IEnumerator displaySubtitleSequence3()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        source.Stop();
        source.PlayOneShot(Switch1_3);

        subtitleText.text = Switch1_3_text1;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_3_text2;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_3_text3;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_3_text4;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_3_text5;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_3_text6;

        yield return new WaitForSeconds(3f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    /// <summary>
    /// Lasts 18.5 seconds (1 + 2 + 2.5 + 3 + 4 + 3 + 3); the 4-second wait holds the longest line.
    /// </summary>
    IEnumerator displaySubtitleSequence4()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        source.Stop();
        source.PlayOneShot(Switch1_4);

        subtitleText.text = Switch1_4_text1;

        yield return new WaitForSeconds(1f);

        subtitleText.text = Switch1_4_text2;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_4_text3;

        yield return new WaitForSeconds(2.5f);

        subtitleText.text = Switch1_4_text4;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_4_text5;

        yield return new WaitForSeconds(4f);

        subtitleText.text = Switch1_4_text6;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_4_text7;

        yield return new WaitForSeconds(3f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    /// <summary>
    /// Lasts 10 seconds. If sequence 4 has not yet played, a later F press still starts it and
    /// stops this sequence if it is running.
    /// </summary>
    IEnumerator displaySubtitleSequence5()
    {
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        source.Stop();
        source.PlayOneShot(Switch1_5);

        subtitleText.text = Switch1_5_text1;

        yield return new WaitForSeconds(1f);

        subtitleText.text = Switch1_5_text2;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_5_text3;

        yield return new WaitForSeconds(3f);

        subtitleText.text = Switch1_5_text4;

        yield return new WaitForSeconds(2f);

        subtitleText.text = Switch1_5_text5;

        yield return new WaitForSeconds(2f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }
}
