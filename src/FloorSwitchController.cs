using UnityEngine;

/// <summary>
/// Floor pad for Player or PastPlayer colliders: toggles the platform's isOn, or holds it on and
/// sets its direction.
/// </summary>
public class FloorSwitchController : MonoBehaviour
{
    public GameObject platform;
    private PlatformScript platformScript;
    private Transform switchComponent; // unity asset is considered to be a "component" in the entity
    private MeshRenderer switchMeshRenderer;
    public Material redEmmissiveMaterial; // Switch off material
    public Material greenEmmissiveMaterial; // Switch on material
    public SwitchType switchType;
    private bool toggleValue;
    public enum SwitchType
    {
        toggleType = 0,
        DirectionRightType = 1,
        DirectionLeftType = 2,
        DirectionUpType = 3,
        DirectionDownType = 4,
        DirectionFrontType = 5,
        DirectionBackType = 6
    }
    // Start is called before the first frame update
    void Start()
    {
        // Find the script inside platform.
        platformScript = platform.GetComponent<PlatformScript>();
        // Starts from the platform's own state, so the first toggle flips its current isOn.
        toggleValue = platform.GetComponent<PlatformScript>().isOn;
        floorSwitchMaterialSetUp();
    }

    /* 
            On trigger enter, tic the switch to green
    */
    private void OnTriggerEnter(Collider col)
    {
        // Checking correct object collision
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PastPlayer")
        {
            // Green marks an occupied pad; OnTriggerExit sets it back to red.
            switchMeshRenderer.material = greenEmmissiveMaterial;
            switch (switchType)
            {
                case SwitchType.toggleType:
                    {
                        // Toggle-type switches flip only on entry.
                        platform.GetComponent<PlatformScript>().isOn = !toggleValue;
                        toggleValue = platform.GetComponent<PlatformScript>().isOn;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }

    /*
            On trigger exit, tic the switch to red
    */
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PastPlayer")
        {
            switchMeshRenderer.material = redEmmissiveMaterial;
            // Any tagged collider leaving a direction pad turns the platform off, even if another
            // is still on the pad. A toggle pad leaves it as its last entry set it.
            if (switchType != SwitchType.toggleType)
                platform.GetComponent<PlatformScript>().isOn = false;
            toggleValue = platform.GetComponent<PlatformScript>().isOn;
            // Send signal to platform to deactivate
        }
    }

    /*
        Stay
    */
        private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "PastPlayer")
        {
            switchMeshRenderer.material = greenEmmissiveMaterial;
            // Runs every physics step, holding isOn true while a direction pad is occupied.
            if (switchType != SwitchType.toggleType)
            {
                toggleValue = true;
                platform.GetComponent<PlatformScript>().isOn = toggleValue;
            }
            // Direction types reapply direction and boundaries on each step the pad stays
            // occupied.
            switch (switchType)
            {
                case SwitchType.DirectionRightType:
                    // Trigger floor switch flip to right type
                    platformScript.currentDirection = PlatformScript.Direction.Right;
                    platformScript.calculateBoundaries();
                    break;
                case SwitchType.DirectionLeftType:
                    platformScript.currentDirection = PlatformScript.Direction.Left;
                    platformScript.calculateBoundaries();
                    break;
                case SwitchType.DirectionUpType:
                    platformScript.currentDirection = PlatformScript.Direction.Up;
                    platformScript.calculateBoundaries();
                    break;
                case SwitchType.DirectionDownType:
                    platformScript.currentDirection = PlatformScript.Direction.Down;
                    platformScript.calculateBoundaries();
                    break;
                case SwitchType.DirectionFrontType:
                    platformScript.currentDirection = PlatformScript.Direction.Front;
                    platformScript.calculateBoundaries();
                    break;
                case SwitchType.DirectionBackType:
                    platformScript.currentDirection = PlatformScript.Direction.Back;
                    platformScript.calculateBoundaries();
                    break;
                default:
                    break;
            }
        }
    }

    /*
        Helper method to set up the material shading
    */
    private void floorSwitchMaterialSetUp()
    {
        // Needs a child "Switch" that has a child "polySurface2" with a MeshRenderer; otherwise
        // Find returns null and this throws.
        switchComponent = transform.Find("Switch"); // Find function outputs as a transform type
        switchMeshRenderer = switchComponent.Find("polySurface2").GetComponent<MeshRenderer>();
        // Always starts red, whatever the platform's initial isOn.
        switchMeshRenderer.material = redEmmissiveMaterial;
    }


}
