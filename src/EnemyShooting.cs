using UnityEngine;


/// <summary>
/// Needs LineRenderer, Light, CircleCollider2D, EnemySight and Animator on the same object; Awake
/// fetches them with GetComponent and uses the line and light at once.
/// </summary>
public class EnemyShooting : MonoBehaviour
{
    public float scaledDamage;   // scale of damage
    public AudioClip laserShotAudio;        // audio clip attributed to enemy to play when they shoot
    
    // enemy comp
    private LineRenderer laserShotLine;     // visual of enemy shooting position
    private Light laserShotLight;           // visual shooting of enemy
    private CircleCollider2D circleCol;
    public Transform player;                // human player
    public Transform laserGunPosition;      // gun start position of enemy laser
    public float maximumDamage = 120f;      // max damage humanPlayer takes
    public float minimumDamage = 45f;       // min damage humanPlayer takes
    public float flashIntensity = 3f;       // intensity for flashing shot flash light
    public float fadeSpeed = 10f;           // fade speed for flashing shot flash light
    public float shootingInterval = 2f;     // time between each shot
    public bool isShooting;                  // is currently shooting
    private EnemySight enemyShighting;     // line of sight of enemy
    private float shootingElapsedTime;               // timer between each shoot
    private Animator anim;                  // animator attached to prefablaser
    private PlayerHealth playerHealth;      // human player torso health
    public GameObject bullet;


	void Awake ()
    {
        laserShotLine = GetComponent<LineRenderer>();
        laserShotLight = GetComponent<Light>();
        circleCol = GetComponent<CircleCollider2D>();
        enemyShighting = GetComponent<EnemySight>();
        anim = GetComponent<Animator>();
        laserShotLine.enabled = false;
        laserShotLight.intensity = 0f;
        // Spread between max and min damage, e.g. 120 - 45 = 75, so a shot scales over 45..120.
        scaledDamage = maximumDamage - minimumDamage;

	}

    void Start()
    {
        // gets the other player's player health
        playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
    }


    void Update ()
    {
        // update timer
        if (isShooting)
            shootingElapsedTime += Time.deltaTime;
        

        // if enemy spotted human player, and is not shooting, shoot
        if (enemyShighting.playerInSight && !isShooting && shootingElapsedTime < shootingInterval)
        {

            // Reached at most once per burst: Shot sets isShooting, which blocks this branch until
            // the reset below clears it.
            anim.SetBool("isShooting", true);
            
            // shooting funcitnality
            Shot();
        }
        
        // if enemy didn't spott human player, dont shoott
        if (!enemyShighting.playerInSight || shootingElapsedTime >= shootingInterval)
        {
            // Resets the burst when sight is lost or the interval runs out; with a 2s interval a
            // new shot can fire about every 2 seconds while the player stays seen.
            anim.SetBool("isShooting", false);
            isShooting = false;
            laserShotLine.enabled = false;
            shootingElapsedTime = 0f;
        }

        // Fades the flash toward zero every frame; at fadeSpeed 10 and 60 fps about a sixth of the
        // intensity goes each frame.
        laserShotLight.intensity = Mathf.Lerp(laserShotLight.intensity, 0f, fadeSpeed * Time.deltaTime);
	}

    void Shot()
    {
        // turn on enemy is shooting bool
        isShooting = true;

        // calcualte scalex damage
        float scale = (circleCol.radius - Vector3.Distance(player.transform.position, transform.position))/circleCol.radius;
        // At distance 0 scale is 1 and damage is 120; at the collider radius scale is 0 and damage
        // is 45; beyond the radius scale goes negative. The applied health change below is a fixed
        // -5, so this value is not used.
        float damage = scaledDamage* scale + minimumDamage;

        // hurts the other player
        playerHealth.updatePlayerHealth(-5);

        // face the character directions towards the player
        FaceTowardsPlayer();

        // creates a new bullet instanttiated clone at laserGunPosition
        Instantiate(bullet, laserGunPosition.position, laserGunPosition.rotation);
    }

    void FaceTowardsPlayer()
    {
        // calculate angle between enemy and human player to face humanPlayer
        Vector3 displacement = transform.position - player.position;
        // Angle of the vector from player to enemy, in degrees; adding 90 below turns the sprite
        // so its facing axis lines up with that direction.
        float angle = Mathf.Atan2(displacement.y, displacement.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle + 90f, Vector3.forward);
    }
    

    /// <summary>
    /// Draws the laser from the gun to the player, flashes the light and plays the clip once; needs
    /// an AudioSource on this object. Nothing in this file calls it.
    /// </summary>
    void ShotEffects()
    {
        // laser effects suchas light flashing
        laserShotLine.SetPosition(0, laserGunPosition.position);
        laserShotLine.SetPosition(1, player.position);
        laserShotLine.enabled = true;
        laserShotLine.SetColors(new Color(0.5f, 0, 0.7f), new Color(0.5f, 0, 0.5f));
        laserShotLight.intensity = flashIntensity;
        GetComponent<AudioSource>().PlayOneShot(laserShotAudio);       
    }
}
