/*
 * Runs the in-game HUD: a clock, an iteration counter, a status readout, a full-map toggle and a
 * subtitle toggle. The clock uses a static timer that FixedUpdate advances. The timer resets on
 * each scene load and on each F press, and F also increments the counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MechController : MonoBehaviour
{
    [SerializeField] Text iterCountText;
    [SerializeField] Text clockText;
    [SerializeField] Text subtitleText;
    [SerializeField] GameObject player;
    [SerializeField] GameObject Minimap;
    [SerializeField] GameObject Map;
    [SerializeField] GameObject Minimapoutline;
    [SerializeField] GameObject subtitleBackground;
    [SerializeField] int mapenlargeconstant;
    [SerializeField] Text statusText;
    [SerializeField] Text paradoxText;
    [SerializeField] Image background;
    int iterNum;
    bool mapopened;
    public bool subtitlesDisabled;
    /// <summary>
    /// Static, so every instance and other scripts share one clock value.
    /// </summary>
    public static float timer = 0;
    Camera minimapcamera;
    string minutes;
    string seconds;
    void Start()
    {
        // Needs a GameObject named "Minimapcamera" with a Camera in the scene; if none exists,
        // Find returns null and this line throws.
        minimapcamera = GameObject.Find("Minimapcamera").GetComponent<Camera>();
        background.color = new Color32(0, 0, 0, 200);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            timer = 0;
            // Pre-increment means the first F press shows 1.
            updateIterCount(++iterNum);
        }

        // map toggle
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (mapopened == false)
            {
                Map.SetActive(true);
                Minimap.SetActive(false);
                Minimapoutline.SetActive(false);
                // Opening raises the camera by mapenlargeconstant and closing lowers it by the
                // same amount, so each pair of presses restores its height.
                minimapcamera.transform.position += new Vector3(0, mapenlargeconstant, 0);
                mapopened = !mapopened;
            }
            else
            {
                Map.SetActive(false);
                Minimap.SetActive(true);
                Minimapoutline.SetActive(true);
                minimapcamera.transform.position -= new Vector3(0, mapenlargeconstant, 0);
                mapopened = !mapopened;
            }
        }

        // Toggling works only while the subtitle text is non-empty.
        if (Input.GetKeyDown(KeyCode.T) && subtitleText.text != string.Empty)
        {
            if (!subtitlesDisabled)
            {
                subtitlesDisabled = true;
                subtitleBackground.SetActive(false);
                subtitleText.enabled = false;
            }
            else
            {
                subtitlesDisabled = false;
                subtitleBackground.SetActive(true);
                subtitleText.enabled = true;
            }
        }
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed timestep, so the clock advances one physics
    /// step per call.
    /// </summary>
    private void FixedUpdate()
    {
        //update timer
        timer += Time.deltaTime;
        // Example: a timer of 125.4 gives Floor(2.09)=2 and Floor(5.4)=5, so the clock reads
        // 02:05.
        minutes = Mathf.Floor(timer / 60).ToString("00");
        seconds = Mathf.Floor(timer % 60).ToString("00");
        clockText.text = minutes + ":" + seconds;
    }

    public void updateIterCount(int iterNum)
    {
        iterCountText.text = iterNum.ToString();
    }

    public void updateStatusText(string status)
    {
        // activate gameobject if in danger status
        statusText.text = status;
        // Matching is exact and case-sensitive; any string other than "Warning" or "Danger" gets
        // cyan with the paradox text hidden.
        if (status == "Warning")
        {
            paradoxText.gameObject.SetActive(false);
            statusText.color = new Color(255f / 255, 255f / 255, 51f / 255);
        }
        else if (status == "Danger")
        {
            // Alpha follows sin(Time.time*10) only at the moment of this call. The 0 / 255 terms
            // are integer division and evaluate to 0.
            statusText.color = new Color(255f / 255, 0 / 255, 0 / 255, Mathf.Sin(Time.time * 10));
            paradoxText.gameObject.SetActive(true);
            paradoxText.color = new Color(255f / 255, 0 / 255, 0 / 255, Mathf.Sin(Time.time * 10));
        }
        else
        {
            paradoxText.gameObject.SetActive(false);
            statusText.color = new Color(0f / 255, 209f / 255, 215f / 255);
        }
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += levelloaded;
    }

    /// <summary>
    /// The load mode is ignored, so every kind of scene load resets the timer.
    /// </summary>
    private void levelloaded(Scene scene, LoadSceneMode mode)
    {
        timer = 0;
    }
}
