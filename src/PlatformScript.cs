/*
 * Moves a platform back and forth along one axis between two bounds that are set once in Start
 * from its starting position, the serialized bound and the starting currentDirection. FixedUpdate
 * moves it while isOn and turns it after it passes a bound, and Update plays or stops the attached
 * AudioSource to match isOn. Pressing F snaps it back to the position and direction captured in
 * Awake. Collision callbacks record in isPlayerOn whether an object tagged "Player" is touching
 * it.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour
{
    #region Data
    
    private GameObject platform;
    private Vector3 originalPosition;
    private Direction originalDirection;

    [SerializeField]
    private float speed = 1f;
    [SerializeField]
    private float bound = 2f;

    public bool isOn;
    public bool isPlayerOn;
    private AudioSource source;
    public Direction currentDirection;

    /// <summary>
    /// Front moves toward -z and Back toward +z, as the move methods show.
    /// </summary>
    public enum Direction { Left, Right, Front, Back, Up, Down };
    /// <summary>
    /// calculateBoundaries sets only the pair for the starting direction's axis; the other pairs
    /// keep their default 0.
    /// </summary>
    private float leftBound, rightBound;
    private float lowerBound, upperBound;
    private float frontBound, backBound;

    private float movingPlatformX;
    private float movingPlatformY;
    private float movingPlatformZ;

    /// <summary>
    /// Each step vector has length 2, so the platform travels 2 * speed units per second; with
    /// speed 1 it covers a bound of 2 in about one second.
    /// </summary>
    private Vector3 xMove = new Vector3(2, 0, 0);
    private Vector3 yMove = new Vector3(0, 2, 0);
    private Vector3 zMove = new Vector3(0, 0, 2);

    #endregion

    #region Operations

    void Awake()
    {
        platform = this.gameObject;
        originalPosition = platform.transform.position;
        originalDirection = currentDirection;
        // Update reads source every frame, so the platform needs an AudioSource on the same
        // object.
        source = GetComponent<AudioSource>();

    }

    // Start is called before the first frame update
    void Start()
    {
        // Bounds are not recomputed when F resets the platform, so they stay tied to the position
        // the platform had here.
        calculateBoundaries();
    }

    // Update is called once per frame
    void Update()
    {
        // The reset restores position and direction but leaves isOn unchanged.
        if (Input.GetKeyDown("f"))
        {
            platform.transform.position = originalPosition;
            currentDirection = originalDirection;
        }

        // Checking isPlaying first keeps the clip from restarting every frame.
        if (isOn)
        {
            if (!source.isPlaying)
                source.Play();
        }
        else
        {
            if (source.isPlaying)
                source.Stop();
        }
    }

    /// <summary>
    /// Each branch moves first and then tests the bound, so the platform passes the bound by up to
    /// one step before turning; at speed 1 and a 0.02 s fixed step that is 0.04 units.
    /// </summary>
    void FixedUpdate()
    {
        if (isOn)
        {
            if (currentDirection == Direction.Right)
            {
                moveRight();
                if (platform.transform.position.x > rightBound)
                {
                    currentDirection = Direction.Left;
                }
            }
            else if (currentDirection == Direction.Left)
            {
                moveLeft();
                if (platform.transform.position.x < leftBound)
                {
                    currentDirection = Direction.Right;
                }
            }
            else if (currentDirection == Direction.Front)
            {
                moveFront();
                if (platform.transform.position.z < frontBound)
                {
                    currentDirection = Direction.Back;
                }

            }
            else if (currentDirection == Direction.Back)
            {
                moveBack();
                if (platform.transform.position.z > backBound)
                {
                    currentDirection = Direction.Front;
                }
            }
            else if (currentDirection == Direction.Up)
            {
                moveUp();
                if (platform.transform.position.y > upperBound)
                {
                    currentDirection = Direction.Down;
                }
            }
            else if (currentDirection == Direction.Down)
            {
                moveDown();
                if (platform.transform.position.y < lowerBound)
                {
                    currentDirection = Direction.Up;
                }
            }
        }
    }

    void OnCollisionEnter(Collision col)
    {
        // Tags are compared as strings; OnCollisionExit uses the same test so the flag clears when
        // the player leaves.
        if (col.gameObject.tag == "Player")
        {
            isPlayerOn = true;
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            isPlayerOn = false;
        }
    }

    private void moveRight()
    {
        platform.transform.position += xMove * speed * Time.deltaTime;
    }

    private void moveLeft()
    {
        platform.transform.position -= xMove * speed * Time.deltaTime;
    }

    private void moveFront()
    {
        platform.transform.position -= zMove * speed * Time.deltaTime;
    }

    private void moveBack()
    {
        platform.transform.position += zMove * speed * Time.deltaTime;
    }

    private void moveUp()
    {
        platform.transform.position += yMove * speed * Time.deltaTime;
    }

    private void moveDown()
    {
        platform.transform.position -= yMove * speed * Time.deltaTime;
    }

    /// <summary>
    /// The range always starts at the current position and extends a distance of bound in the
    /// starting direction. Example: at x = 5 with bound 2, Right gives 5 to 7 and Left gives 3 to
    /// 5.
    /// </summary>
    public void calculateBoundaries()
    {
        movingPlatformX = this.transform.position.x;
        movingPlatformY = this.transform.position.y;
        movingPlatformZ = this.transform.position.z;

        switch (currentDirection)
        {
            case Direction.Left:
                leftBound = movingPlatformX - bound;
                rightBound = movingPlatformX;
                break;
            case Direction.Right:
                leftBound = movingPlatformX;
                rightBound = movingPlatformX + bound;
                break;
            case Direction.Up:
                upperBound = movingPlatformY + bound;
                lowerBound = movingPlatformY;
                break;
            case Direction.Down:
                upperBound = movingPlatformY;
                lowerBound = movingPlatformY - bound;
                break;
            case Direction.Front:
                frontBound = movingPlatformZ - bound;
                backBound = movingPlatformZ;
                break;
            case Direction.Back:
                frontBound = movingPlatformZ;
                backBound = movingPlatformZ + bound;
                break;
            default:
                break;
        }
    }
    #endregion
}
