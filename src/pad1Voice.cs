/*
 * Plays one voice-over clip at scene start and steps through its subtitle lines on fixed delays.
 * The escape key toggles pausing of the audio, and a resume method lets a UI button undo the pause
 * and reset the toggle. The subtitle-disabled setting is copied from the mech controller, and the
 * subtitle background is shown only if it was off when the sequence started.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pad1Voice : MonoBehaviour
{
    private AudioSource source;
    public AudioClip pad1_1;
    public GameObject background;
    public Text subtitleText;

    private bool isPaused;
    public MechController mechController;
    bool subtitlesDisabled;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    private string pad1_1_text1 = "Alright";
    private string pad1_1_text2 = "this one's your first real thinking challenge.";
    private string pad1_1_text3 = "You need to get the timing down";
    private string pad1_1_text4 = "and properly understand how you interact with the same space at the same time…";
    private string pad1_1_text5 = "multiple times.";
    private string pad1_1_text6 = "But I've been reading quantum physics textbooks to you guys as lullabies.";
    private string pad1_1_text7 = "I know you've got this.";
    void Start()
    {
        source.PlayOneShot(pad1_1);
        subtitlesDisabled = mechController.subtitlesDisabled;
        // The coroutine handle is not kept, since nothing later needs to stop this sequence.
        StartCoroutine(displaySubtitleSequence1());
    }

    void Update()
    {
        // Each escape press flips isPaused; pausing affects the audio only, not the subtitle
        // timing.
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
        subtitlesDisabled = mechController.subtitlesDisabled;
    }

    /// <summary>
    /// Resets isPaused so the escape toggle stays in step after a UI resume.
    /// </summary>
    public void resumeButtonPressed()
    {
        source.UnPause();
        isPaused = false;
    }

    IEnumerator displaySubtitleSequence1()
    {
        // The subtitle text is set even when disabled; only the background visibility depends on
        // the flag.
        if(!subtitlesDisabled)
            background.SetActive(true);
        subtitleText.text = pad1_1_text1;
        // Waits total 0.7+2+2.4+4+2+4+2 = 17.1 seconds until the subtitles clear.
        yield return new WaitForSeconds(0.7f);
        subtitleText.text = pad1_1_text2;
        yield return new WaitForSeconds(2f);
        subtitleText.text = pad1_1_text3;
        yield return new WaitForSeconds(2.4f);
        subtitleText.text = pad1_1_text4;
        yield return new WaitForSeconds(4f);
        subtitleText.text = pad1_1_text5;
        yield return new WaitForSeconds(2f);
        subtitleText.text = pad1_1_text6;
        yield return new WaitForSeconds(4f);
        subtitleText.text = pad1_1_text7;
        yield return new WaitForSeconds(2f);
        // Always hides the background at the end, even if it was never activated.
        subtitleText.text = string.Empty;
        background.SetActive(false);
    }
}
