/*
 * Runs the player zombie. Each frame handles eating input, bomb planting, blood footprints, death,
 * footsteps and timed health change, and each physics step handles reloading, mouse aiming and
 * thrust. Other scripts reach it through SendMessage and public fields: ZombieFoodController sets
 * the food-zone flag and reads isPlayerEating, and ShootingAndActions lowers the bullet count. The
 * health UI is found by name in Start and refreshed on every change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
	public class PlayerController : MonoBehaviour
	{
		/// <summary>
		/// The bullet count is refilled to this value on start and whenever a reload begins.
		/// </summary>
		public int maxBulletCarryingCapacity=10;
		private float reloadElapsedTime=0.0f;
		private bool isReloading=false;
		public AudioClip reloadSFX;
		public float reloadSFXElaplsedTime=0.0f;
		public int currentNumberOfBullet=0;
		private Animator anim;
		public AudioClip footStep;
		private float footStepElapsedTime;
		public float footStepAllowTime=0.23f;
		private float horizontal;
		private float vertical;


		private float shootingHorizontal;
		private float shootingVertical;

		//UI part
		private Image playerHeathUI;
		private Text playerHealthTextUI,eatenFoodCount;
		public bool isPlayerDead =false;

		private float gameOverScreenLoadDelayTime=2.0f;
		private float gameOverScreenLoadElapsedTime;

		public bool isPlayerEating=false;

		private int foodEatenCounter=0;

		public AudioClip fleshEatingSound;
		private float lastEatingSoundElapsedTime;

		public  GameObject footPrint;
		public float footPrintElapsedTime=0;
		public float maxSpeed=10f,timeNeededForReloading=1.0f;
		public int playerHealth=100;
		public bool doesPlayerSteppedOnBlood =false;
		private float footStepPrintingFrequencyElapsedTime =0;

		public float healthDecreaseInterval=3.0f;
		public float healthIncreaseOnEatingInterval=3.0f;
		
		private float healthDecreaseElapsedTime=0.0f;
		private float healthIncreaseElapsedTime=0.0f;
		
		private bool isZombieOnFoodZone=false;

		public bool isPlayerOnBombPlantingZone=false;
		private bool isBombPlanted=false;
		public GameObject timeBomb;
		public AudioClip bombHasbeenPlanted;
		private GameObject mainCam;
		void Start ()
		{
			anim =GetComponent<Animator> ();
			currentNumberOfBullet = maxBulletCarryingCapacity;

			playerHeathUI=GameObject.Find("HealthUI").GetComponent<Image>();
			playerHealthTextUI=GameObject.Find("scoreTextUI").GetComponent<Text>();
			mainCam = GameObject.Find("Main Camera");
			// Stores the current scene name so SimpleButtonClick.retryLastLevel can reload it.
			PlayerPrefs.SetString("LAST_LEVEL",Application.loadedLevelName);
		}
		//helper function
		public void IncreaseStarForThisLevel(){
			// ZombieFoodController calls this through SendMessage when its food runs out.
			foodEatenCounter++;
		}
		public void ZombieOnFoodZone(){
			isZombieOnFoodZone=true;
		}
		public void ZombieOutOfFoodZone(){
			isZombieOnFoodZone=false;
		}

		public void startEating(){
			isPlayerEating=true;
			anim.SetBool("Eating",isPlayerEating);
		}
		public void finishEating(){
			isPlayerEating=false;
			anim.SetBool("Eating",isPlayerEating);
		}

		
		void OnTriggerEnter2D(Collider2D other)
		{
			if (other.gameObject.tag=="bullet") {
				// After retagging, this check and ExplosionControllerScript's bullet check ignore
				// the same bullet.
				other.gameObject.tag="usedBullet";
				mainCam.SendMessage("DoShake");
				// Each hit costs 40, so health of 100 drops to 60, then 20, and the third hit
				// leaves 0 after clamping.
				playerHealth -= 40;
				if (playerHealth < 0) {
					playerHealth = 0;
				}
				updateHealthBarAndText();
			}
		}

		void updateHealthBarAndText(){
			playerHealthTextUI.text=playerHealth.ToString();
			// The fill assumes a maximum of 100. The colour is green at 70 or more, yellow from 30
			// to 69, and red below 30.
			playerHeathUI.fillAmount=playerHealth/100f;
			if (playerHealth >= 70) {
				playerHeathUI.color=Color.green;
			}else if(playerHealth >= 30 && playerHealth<70){
				playerHeathUI.color=Color.yellow;
			}else if(playerHealth<30){
				playerHeathUI.color=Color.red;
			}
		}

		void loadGameOverScene(){
			Application.LoadLevel("GameOver");
		}
		
		void Update(){
			lastEatingSoundElapsedTime+=Time.deltaTime;
			if(Input.GetButton("Fire1")){
				startEating();
				// While Fire1 is held, the eating sound starts at most once every 2 seconds.
				if(lastEatingSoundElapsedTime>2.0f){
					lastEatingSoundElapsedTime=0.0f;
					GetComponent<AudioSource>().PlayOneShot(fleshEatingSound);	
				}

			}else{
				finishEating();
			}
			// Only one bomb can be planted, because this class never clears isBombPlanted. The
			// bomb appears 1.5 units to the right in world x and 1 unit further in z.
			if(Input.GetKeyDown(KeyCode.Q) && isBombPlanted==false && isPlayerOnBombPlantingZone==true){
				isBombPlanted=true;
				Vector3 timeBombPos=new Vector3(transform.position.x+1.5f,transform.position.y,transform.position.z+1.0f);
				Instantiate(timeBomb,timeBombPos,transform.rotation);
				GetComponent<AudioSource>().PlayOneShot(bombHasbeenPlanted);
			}
		// For 2 seconds after doesPlayerSteppedOnBlood is set, a footprint drops every 0.3
		// seconds; after that the flag and timer reset.
		if(doesPlayerSteppedOnBlood){
			footPrintElapsedTime+=Time.deltaTime;
			if(footPrintElapsedTime <=2.0f){
				footStepPrintingFrequencyElapsedTime += Time.deltaTime;
				if(footStepPrintingFrequencyElapsedTime >= 0.3f){
				Vector3 footPos=new Vector3(transform.position.x,transform.position.y,transform.position.z+1.0f);
				Instantiate(footPrint,footPos,transform.rotation );
				footStepPrintingFrequencyElapsedTime= 0;
				}
			}else{
				doesPlayerSteppedOnBlood =false;
				footPrintElapsedTime=0.0f;
			}

	}
			if (playerHealth <= 0 && isPlayerDead ==false) {
				isPlayerDead=true;
				if(Random.Range(0.0f,1.0f)>= 0.5f){
					anim.SetBool("DeathBack",isPlayerDead);
				}else{
					anim.SetBool("DeathFront",isPlayerDead);
				}
			}
			if (isPlayerDead == false) {
				footStepElapsedTime+=Time.deltaTime;;
				GetComponent<Rigidbody2D>().AddForce(new Vector2(4000*horizontal, 4000*vertical) * Time.deltaTime);
				// A footstep sound plays when speed is at least 0.5 and footStepAllowTime has
				// passed since the last one.
				if(GetComponent<Rigidbody2D>().velocity.magnitude>=0.5f && footStepElapsedTime >=footStepAllowTime){
					GetComponent<AudioSource>().PlayOneShot(footStep);
					footStepElapsedTime=0;
				}

			}else if(isPlayerDead == true){
					// GameOver loads on the first frame at least gameOverScreenLoadDelayTime
					// seconds after death.
					gameOverScreenLoadElapsedTime+=Time.deltaTime;
					if(gameOverScreenLoadElapsedTime>=gameOverScreenLoadDelayTime){
						loadGameOverScene();
					}
			}

			// Both timers run every frame. After 10 seconds without eating, starting to eat on
			// food therefore gives +8 at once, capped at 100.
			healthIncreaseElapsedTime+=Time.deltaTime;
			healthDecreaseElapsedTime+=Time.deltaTime;

			if(isPlayerEating && isZombieOnFoodZone){
				if(healthIncreaseElapsedTime>=healthIncreaseOnEatingInterval){

					healthIncreaseElapsedTime=0;
					playerHealth +=8;
					if (playerHealth > 100) {
						playerHealth = 100;
					}
					updateHealthBarAndText();
				}
			
			}else{
				if(healthDecreaseElapsedTime >=healthDecreaseInterval){
				healthDecreaseElapsedTime=0;
				playerHealth -=3;
				if (playerHealth < 0) {
					playerHealth = 0;
				}
			updateHealthBarAndText();
			}
			}






		}
		void FixedUpdate()
		{
			anim.SetFloat("Speed",GetComponent<Rigidbody2D>().velocity.magnitude);
			//force for player to reload
			if(Input.GetKey(KeyCode.R) || currentNumberOfBullet <=0){
				if(isReloading==false){
					isReloading=true;
					reloadElapsedTime=0;
					anim.SetBool("Reload",isReloading);
					reloadSFXElaplsedTime=0.0f;
					currentNumberOfBullet=maxBulletCarryingCapacity;
				}
			}
			if(isReloading==true){
				if(reloadElapsedTime<timeNeededForReloading){
					reloadElapsedTime+=Time.deltaTime;
					reloadSFXElaplsedTime+=Time.deltaTime;
					// The sound repeats after more than 0.55 seconds, so a 1-second reload plays
					// it once.
					if(reloadSFXElaplsedTime>0.55f){
						GetComponent<AudioSource>().PlayOneShot(reloadSFX);
						reloadSFXElaplsedTime=0;
					}
				}
				else{
					isReloading=false;
					anim.SetBool("Reload",isReloading);
				}
			}


			// Only a living player aims. The look rotation from mouse to player is reduced to a z
			// angle plus 90 degrees, and angular velocity is zeroed so physics does not spin the
			// player.
			if(playerHealth>0){
				Vector3 mousePos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Quaternion targetRotation=Quaternion.LookRotation(transform.position- mousePos,Vector3.forward);
				transform.rotation = targetRotation;
				transform.eulerAngles=new Vector3(0,0,transform.eulerAngles.z+90);
				GetComponent<Rigidbody2D>().angularVelocity=0;

				float animVerticalAxis=Input.GetAxis("Vertical");
				anim.SetFloat("Speed",Mathf.Abs(animVerticalAxis));
				if(Mathf.Abs(animVerticalAxis)>0){
				}

				// Thrust points along the local right axis set by the aim above and is scaled by
				// the vertical input and maxSpeed. maxSpeed acts as a force factor, not a speed
				// cap.
				GetComponent<Rigidbody2D> ().AddForce (gameObject.transform.right * animVerticalAxis * maxSpeed);
			}
		}
	}
}
