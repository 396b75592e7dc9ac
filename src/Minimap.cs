using UnityEngine;

public class Minimap : MonoBehaviour
{

    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player on X and Z but keeps its own height, which the map toggle changes.
        transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z);

        Vector3 currentRotation = transform.eulerAngles;
        // Clearing Y and Z keeps the view from turning with the player.
        currentRotation.y = 0;
        currentRotation.z = 0;
        transform.eulerAngles = currentRotation;
    }
}
