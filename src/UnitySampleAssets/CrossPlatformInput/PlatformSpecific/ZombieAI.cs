using UnityEngine;
using System;
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
/// <summary>
/// Patrols until the target is first seen, then never returns to patrol here: once seen it shoots
/// within 8 units with sight, otherwise requests a path each frame.
/// </summary>
public class ZombieAI : MonoBehaviour {
	public Transform[] wayPoints;               // points of way a zombie is suppose to be at
	public float patrolSpeed = 2f;              // patrol speed of zombie
	public float patrolWaitTime = 0.5f;         // time it takes for zombie to wait at each intersting place in its patrol
    private int currentWayPointIndex;           // index of current target in patrol
	private float patrolElapsedTime;            // time it takes to traverse between the patrol range
	private float angle;                        // zombie's temp angle value
	private EnemySight thisZombieSightAI;       // reference to the script that handles this zombie's sight
    /// <summary>
    /// Gates path following; cleared when shooting so the guard stops walking while it fires.
    /// </summary>
    private bool isPathFound = false;

	// zombie's functionality
	List<Vector2> pathToTarget;     // a path to player, this zombie is supposed to take
	Vector2 currentPosition;        // the zombie's current position
	int currentNodeIndex = 0;       // index value of current node (current waypoint) in the patrol
	float elapsedT = 0;             // used for time keeping when traversing between two nodes

    // for shooting
    float shootingInterval = 0.5f;
    float shootingElapsedTime = 0f;
    public GameObject bullet;
    public Transform shotSpawnPosition;

    // animation functionality using animator
    private Animator anim;

    private bool isZombieSeenAlready = false;

    PlayerController pc;

    // sounds effect
    public AudioClip gunShot;

    // player variables
    PlayerController thePC;    // other players position of controller

    // Use this for initialization
    void Start () {
		thisZombieSightAI = GetComponent<EnemySight>();
        // Overrides any value set before Start, so the interval is always 0.5s.
        shootingInterval = 0.5f;

        anim = GetComponent<Animator>();

        pc = thisZombieSightAI.GetComponent<PlayerController>();

        // Needs a scene object named zombie with a PlayerController.
        thePC = GameObject.Find("zombie").GetComponent<PlayerController>();

    }
	
	// Update is called once per frame
	void Update () {

        // if this zombie wasn't detected by its sight, patrol
        if (!thisZombieSightAI.playerInSight && !isZombieSeenAlready)
        {
            Patrolling();
            
        }
        // else if this zombie has been spotted
        else if (thisZombieSightAI.playerInSight || isZombieSeenAlready)
        {
            // Latched so the guard keeps chasing after sight is lost.
            isZombieSeenAlready = true;
            // calculate distance between zombie and the player
            float distance = Vector2.Distance(transform.position, thisZombieSightAI.player.position);

            // face the zombie character towards the player
            if (thisZombieSightAI.playerInSight && distance <= 8)
            {
                                
                isPathFound = false;

                // calculate angle directions between zombie chracter and human player
                Vector2 dir = thisZombieSightAI.player.position - transform.position;
                angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                
                // turn the zombie to face towards the human player 
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

                Shooting();

            }
            else
            {                
                // Requests a new path every frame while chasing; each successful result restarts
                // the walk from its first node.
                Chasing();
            }
        }

        // zombie traversing valid path to human player
		if (isPathFound == true)
        {
                // if the zombie reached the current position
				if ((Vector2)transform.position == currentPosition)
				{
					// Exact position equality works because MoveTowards lands exactly on the
					// target once within one step.
					currentNodeIndex += 1;      // go to next node index

					// as long as we are not at the end of the index of the list path to the player
					if (currentNodeIndex < pathToTarget.Count)
						currentPosition = pathToTarget[currentNodeIndex];       // update the desired loaction the zombie is supposed to go to
				}
                // calculate directions towards the player's position
                Vector2 direction = currentPosition - (Vector2)transform.position;
                angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                // rotate the zombie to face towards the player
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                // translate the zombie towards the player
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(currentPosition.x, currentPosition.y, transform.position.z), 6 * Time.deltaTime);
        }
    }



    // this calculates shot time and shot the other player
    void Shooting()
    {
        // timed shoot
        shootingElapsedTime = shootingElapsedTime + Time.deltaTime;
        // At 0.5s interval this fires about twice a second while the target is in range and seen.
        if (shootingElapsedTime >= shootingInterval)
        {
            shootingElapsedTime = 0;

            // if the human player is alive
            if (thePC.playerHealth > 0)
            {
                // creates a new bullet instanttiated clone at Position
                Instantiate(bullet, shotSpawnPosition.position, shotSpawnPosition.rotation);
                GetComponent<AudioSource>().PlayOneShot(gunShot);
            }
            else
            {
                // Runs one patrol step only when the timer fires and the target's health is zero
                // or below.
                Patrolling();
            }
        }

    }

    // trivial Chasing functionality
    void Chasing()
    {
        PathRequestManager.RequestPath(transform.position, thisZombieSightAI.player.position, OnPathFound);
    }

    // processes Chasing functionality
    public void OnPathFound(List<Vector2> newPath, bool pathSuccess)
    {
        // A failed request leaves the previous path and flag unchanged.
        if (pathSuccess)
        {
            pathToTarget = newPath;     // the calculated path
            currentNodeIndex = 0;       // first index in the list the 
            // Assumes a successful path has at least one node; an empty list throws here.
            currentPosition = pathToTarget[0];        // the first node, current position that this zombie is supposed to go to 
            isPathFound = true;                       // since path was calculated, we set pathFound flag to true;
        }
    }

    // the zombie's default patrolling behavior
    void Patrolling()
    {
        // two dimensional zombie patrolling way point
        Vector2 zombiePatrolWayPoint = new Vector2(wayPoints[currentWayPointIndex].position.x,
                                                         wayPoints[currentWayPointIndex].position.y);

        // current (2d) position of the zombie
        Vector2 currentPosition = new Vector2(gameObject.transform.position.x,
                                              gameObject.transform.position.y);


        // if the current position is not the destination, calculate the rotation directions 
        if (currentPosition != zombiePatrolWayPoint)
        {
            // calculate the displacement between the current position of the zombie and an inteded target
            Vector3 displacement = wayPoints[currentWayPointIndex].position - gameObject.transform.position;

            // calculate the angle of the displacement towards the intended target
            angle = Mathf.Atan2(displacement.y, displacement.x) * Mathf.Rad2Deg;

            // rotate the zombie toward the calculated directions
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        }

        //start zombie movement
        transform.position = Vector3.MoveTowards(new Vector3(currentPosition.x, currentPosition.y, transform.position.z),
                                                 new Vector3(zombiePatrolWayPoint.x, zombiePatrolWayPoint.y, transform.position.z),
                                                 patrolSpeed * Time.deltaTime);


        // when the zombie reached the desired target
        if (currentPosition == zombiePatrolWayPoint)
        {
            // The wait at a waypoint counts only while the guard sits exactly on it.
            anim.SetBool("SoldierIdle", true);

            // start the patrol elapsed timer
            patrolElapsedTime = patrolElapsedTime + Time.deltaTime;


            // after waiting long enough, set a new target
            if (patrolElapsedTime >= patrolWaitTime)
            {
                // sets the ongoing target as the next index of waypoints in patrol
                currentWayPointIndex = currentWayPointIndex + 1;

                // but if that way point is the last, set the target waypoint as the intial one.
                if (currentWayPointIndex == wayPoints.Length)
                    currentWayPointIndex = 0;

                // Timer reset so the next waypoint starts a fresh wait.
                patrolElapsedTime = 0;
                anim.SetBool("SoldierIdle", false);

            }
        }

    }

}
}
