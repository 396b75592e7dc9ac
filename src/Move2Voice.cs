/*
 * Plays a voice-over clip with timed subtitles when the scene starts, then switches to a second
 * clip and subtitle sequence the first time the player stands on a given platform. Start launches
 * the first subtitle coroutine, and Update watches the platform's isPlayerOn flag and the escape
 * key. The running coroutine handle is shared so Update can stop the first sequence before
 * starting the second. Each sequence shows the subtitle background only if subtitles were enabled
 * when it began, and hides it at the end.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Move2Voice : MonoBehaviour
{
    private AudioSource source;
    public AudioClip move2_1;
    public AudioClip move2_2;
    public GameObject background;
    public Text subtitleText;
    /// <summary>
    /// Handle of whichever subtitle coroutine was started last, kept so Update can stop the first
    /// sequence when the landing sequence takes over.
    /// </summary>
    private Coroutine coroutine;
    public GameObject platform;
    private PlatformScript platformScript;
    /// <summary>
    /// One-way latch: once set, the landing sequence cannot start again even if the player steps
    /// off and back on.
    /// </summary>
    private bool didLandOnPlatform;

    private bool isPaused;
    public MechController mechController;
    /// <summary>
    /// Refreshed from mechController every frame, but the coroutines read it only once, when they
    /// start.
    /// </summary>
    bool subtitlesDisabled;
    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    private string move2_1_text1 = "So, you might notice this one's a little different.";
    private string move2_1_text2 = "You see those buttons that are shaped like a D-pad?";
    private string move2_1_text3 = "Well, they ARE a D-pad!";
    private string move2_1_text4 = "That's right,";
    private string move2_1_text5 = "they control a platform down below,";
    private string move2_1_text6 = "a platform that you will be riding on.";
    private string move2_1_text7 = "You get to play a videogame that you're the star of!";
    private string move2_1_text8 = "Am I an awesome duck mom or what?";
    void Start()
    {
        source.PlayOneShot(move2_1);
        subtitlesDisabled = mechController.subtitlesDisabled;
        coroutine = StartCoroutine(displaySubtitleSequence1());
        // Start runs before the first Update, so platformScript is set before Update reads
        // isPlayerOn.
        platformScript = platform.GetComponent<PlatformScript>();
    }

    void Update()
    {
        subtitlesDisabled = mechController.subtitlesDisabled;
        // Escape toggles the audio between paused and playing; the subtitle coroutine keeps its
        // own WaitForSeconds timing independently of this.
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
        // On the first frame the player is on the platform, the intro subtitles are cut off and
        // the landing sequence replaces them.
        if (platformScript.isPlayerOn && !didLandOnPlatform)
        {
            didLandOnPlatform = true;
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(displaySubtitleSequence2());
        }
    }

    /// <summary>
    /// Clears isPaused as well as resuming audio, so the next escape press pauses rather than
    /// unpausing.
    /// </summary>
    public void resumeButtonPressed()
    {
        source.UnPause();
        isPaused = false;
    }

    private string move2_2_text1 = "Man, this sure is intense.";
    private string move2_2_text2 = "I hope you guys make it in time before that meteor hits!";
    private string move2_2_text3 = "What?";
    private string move2_2_text4 = "What do you mean we didn’t have time to...";
    private string move2_2_text5 = "Seriously, that meteor is so big,";
    private string move2_2_text6 = "it looks like it’s not even moving,";
    private string move2_2_text7 = "but it is!";
    private string move2_2_text8 = "So dangerous!";

    IEnumerator displaySubtitleSequence1()
    {
        // When subtitles are disabled the text is still written, but the background stays as it
        // was.
        if (!subtitlesDisabled)
            background.SetActive(true);
        
        subtitleText.text = move2_1_text1;
        // The eight waits add up to 2.5+3+1.4+1+1.5+2+3+4 = 18.4 seconds before the subtitles
        // clear.
        yield return new WaitForSeconds(2.5f);
        subtitleText.text = move2_1_text2;
        yield return new WaitForSeconds(3f);
        subtitleText.text = move2_1_text3;
        yield return new WaitForSeconds(1.4f);
        subtitleText.text = move2_1_text4;
        yield return new WaitForSeconds(1f);
        subtitleText.text = move2_1_text5;
        yield return new WaitForSeconds(1.5f);
        subtitleText.text = move2_1_text6;
        yield return new WaitForSeconds(2f);
        subtitleText.text = move2_1_text7;
        yield return new WaitForSeconds(3f);
        subtitleText.text = move2_1_text8;
        yield return new WaitForSeconds(4f);
        // Clears the text and hides the background unconditionally, whether or not it was shown.
        subtitleText.text = string.Empty;
        background.SetActive(false);
    }

    IEnumerator displaySubtitleSequence2()
    {
        if (!subtitlesDisabled)
            background.SetActive(true);
        // Stop halts the first clip still playing from Start so the two voice lines do not
        // overlap.
        source.Stop();
        source.PlayOneShot(move2_2);
        subtitleText.text = move2_2_text1;
        // Waits total 1.25+3.5+0.5+2.5+2+1.5+1+2 = 14.25 seconds.
        yield return new WaitForSeconds(1.25f);
        subtitleText.text = move2_2_text2;
        yield return new WaitForSeconds(3.5f);
        subtitleText.text = move2_2_text3;
        yield return new WaitForSeconds(0.5f);
        subtitleText.text = move2_2_text4;
        yield return new WaitForSeconds(2.5f);
        subtitleText.text = move2_2_text5;
        yield return new WaitForSeconds(2f);
        subtitleText.text = move2_2_text6;
        yield return new WaitForSeconds(1.5f);
        subtitleText.text = move2_2_text7;
        yield return new WaitForSeconds(1f);
        subtitleText.text = move2_2_text8;
        yield return new WaitForSeconds(2f);
        subtitleText.text = string.Empty;
        background.SetActive(false);
    }
}
