using UnityEngine;

/// <summary>
/// Works with a trigger CircleCollider2D on this object; a target counts as seen only inside the
/// cone and with an unblocked ray.
/// </summary>
public class EnemySight : MonoBehaviour
{

    public float fieldOfViewAngle = 110f;
    public bool playerInSight;
    public Vector3 personalLastShighting;
    private Vector3 previousShighting;
    private LastPlayerShighting lastPlayerShighting;
    private CircleCollider2D circleCol;
    private bool once;
    public Transform player;
    public AudioClip alarm;
    public LayerMask ignoreLayerMask;



    void Awake()
    {
        // Needs an object tagged GameController holding LastPlayerShighting, or this throws in
        // Awake.
        lastPlayerShighting = GameObject.FindGameObjectWithTag("GameController").GetComponent<LastPlayerShighting>();
        personalLastShighting = lastPlayerShighting.resetPosition;
        previousShighting = lastPlayerShighting.resetPosition;

    }

    void Start()
    {
        circleCol = GetComponent<CircleCollider2D>();
    }

	void Update ()
    {
        // if the lastPlayerSighting has been changed since last updated
        if (lastPlayerShighting.position != previousShighting)
            personalLastShighting = lastPlayerShighting.position; 

        // Stored every frame so the check above only fires on the frame the shared sighting
        // changes, letting this guard keep its own copy until another guard reports a new one.
        previousShighting = lastPlayerShighting.position;
    }


    // this checks if the object is entering the enemy's circular radius of line of sight
    void OnTriggerStay2D(Collider2D other)
    {

        // if the zombie is within the circular collition or error radius 
        if (other.gameObject.name == "zombie")
        {
            // set playerInSight to false
            playerInSight = false;
        
            // calculate distance vectors from soldier to zombie(other vector)
            Vector2 direction = other.transform.position - transform.position;

            // calculate the angle between vector from soldier to zombie and forward vector of the soldier
            float angle = Vector2.Angle(direction, transform.right);

            // if the angle is less than the given value
            if (angle < fieldOfViewAngle * 0.5f)
            {
                // calculate the distance between soldier and player
                float distance = Vector2.Distance(transform.position, player.transform.position);

                // create a layermask based on the agent layer
                int layerMask = 1 << 8;

                // invert the layermask
                layerMask = ~layerMask;

                // cast raycast in the direction from soldier toward zombie and store that in hit 
                RaycastHit2D hit = Physics2D.Raycast(transform.position, direction.normalized, distance, layerMask);


                // if the raycast hit something
                if (hit.collider != null)
                {

                    // if raycast hit a zombie
                    if (hit.collider.gameObject.name == "zombie")
                    {
                        // Set only when the first collider on the ray is the object named zombie;
                        // any other collider in between leaves it false, which was set at the
                        // start of this callback.
                        playerInSight = true;
                        lastPlayerShighting.position = player.position;
                    }
                }
            }
        }

    }

    // this clears the sight once the zombie leaves the enemy's circular radius of line of sight
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == "zombie")
            playerInSight = false;
    }


}
