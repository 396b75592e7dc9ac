using UnityEngine;

public class PlayerDetection : MonoBehaviour
{
    #region Data
    public GameObject detectorBody;
    private int layerMask;
    private GameObject Player;
    #endregion

    #region Operations
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Bit 9 is set and then inverted, giving a mask of every layer except layer 9. The value
        // is the same every frame.
        layerMask = 1 << 9;
        layerMask = ~layerMask;
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
        }
    }

    #endregion
}
