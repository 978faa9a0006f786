/*
 * Fires while the shooting axes are non-zero. It plays a shot sound at most every audioRate
 * seconds unless the animator shows a reload. Once fireRate has elapsed outside a reload, it turns
 * toward the aim, spawns a shot, lowers PlayerController's bullet count and flashes the light,
 * which then fades each frame.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;
namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
public class ShootingAndActions : MonoBehaviour {
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate,audioRate=0.8f;
	private float audioElapsedTime;
	private float nextFire;
	public AudioClip shootingSoundEffect;
	Animator anim;
	private PlayerController playerController;
	private Light shotLight;
	public float shotLightIntensity;
	private float horizontal;
	private float vertical;
	void Start () {
		anim=GetComponent<Animator>();
		playerController=GetComponent<PlayerController>();
		shotLight=GetComponent<Light>();
		shotLight.intensity=0;
	}
	// Update is called once per frame
	void Update () {

		horizontal = CrossPlatformInputManager.GetAxis("Shooting_Horizontal");
		vertical = CrossPlatformInputManager.GetAxis("Shooting_Vertical");

		if(horizontal != 0 || vertical!=0 ){

			// The sound timer is cleared when input stops, so the first frame of a new burst plays
			// the sound at once.
			if(audioElapsedTime <=0){

				if(anim.GetBool("Reload")==false){
					GetComponent<AudioSource>().PlayOneShot(shootingSoundEffect);
				}
				
				
				audioElapsedTime=audioRate;
				
			}
			
			audioElapsedTime-=Time.deltaTime;
		}

		if(horizontal != 0 || vertical!=0 ){
				if(Time.time > nextFire  && anim.GetBool("Reload")==false){
					Vector3 relativePos = new Vector3(horizontal,vertical,0);
				Quaternion targetRotation=Quaternion.FromToRotation(transform.right,relativePos.normalized)*transform.rotation;
				// Rotation happens only on frames that fire, easing 25 × deltaTime of the way
				// toward the aim.
				transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation,Time.deltaTime*25);
					playerController.currentNumberOfBullet--;
					anim.SetBool("Shoot",true);
					nextFire = Time.time+fireRate;
					Instantiate(shot,shotSpawn.position,shotSpawn.rotation);
					shotLight.intensity=shotLightIntensity;
				}
			}
		if(horizontal == 0 && vertical==0 ){
			anim.SetBool("Shoot",false);
			audioElapsedTime=0.0f;
		}
		// At 60 frames per second, each frame keeps 75% of the flash intensity.
		shotLight.intensity=Mathf.Lerp(shotLight.intensity,0f,15f*Time.deltaTime);
	}
}
}
