/*
 * Plays one narration clip at scene start with four timed subtitle lines, and lets Escape or the
 * resume button pause and resume that audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tutorial1Voice : MonoBehaviour
{
    AudioSource source;
    public AudioClip tutorial1_1;

    public GameObject background;
    public Text subtitleText;

    /// <summary>
    /// Private and unserialized, so the Inspector never holds this text; edit the initializers to
    /// change it.
    /// </summary>
    [TextArea]
    string tutorial1_1_text1 = "Onto the real tests!";

    [TextArea]
    string tutorial1_1_text2 = "There’s a button down the hall that needs to remain pressed";

    [TextArea]
    string tutorial1_1_text3 = "So you’ll need to loop back in time, and then go through as your second self";

    [TextArea]
    string tutorial1_1_text4 = "I like to call them ‘duckelgangers’!";

    [TextArea]

    bool isPaused = false;

    public MechController mechController;
    bool subtitlesDisabled;

    /// <summary>
    /// Awake runs before Start, so the source is cached before Start plays the clip.
    /// </summary>
    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        source.PlayOneShot(tutorial1_1);
        subtitlesDisabled = mechController.subtitlesDisabled;
        // The sequence takes 15 seconds (2 + 4 + 5 + 4) of scaled time. Its handle is not kept
        // because nothing here stops it.
        StartCoroutine(displaySubtitleSequence());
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
    }

    public void ResumeButtonPressed()
    {
        source.UnPause();
        isPaused = false;
    }

    IEnumerator displaySubtitleSequence()
    {
        // The flag is read once, here. With subtitles disabled the text still changes, but the
        // background stays hidden.
        if(!subtitlesDisabled){
            background.SetActive(true);
        }

        subtitleText.text = tutorial1_1_text1;

        yield return new WaitForSeconds(2f);

        subtitleText.text = tutorial1_1_text2;

        yield return new WaitForSeconds(4f);

        subtitleText.text = tutorial1_1_text3;

        yield return new WaitForSeconds(5f);

        subtitleText.text = tutorial1_1_text4;

        yield return new WaitForSeconds(4f);

        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    /// <summary>
    /// Pauses the source for one second of scaled time, then resumes it; isPaused is left
    /// unchanged.
    /// </summary>
    IEnumerator pauseAudio()
    {
        source.Pause();
        yield return new WaitForSeconds(1f);
        source.UnPause();
    }
}
