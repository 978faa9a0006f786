/*
 * Counts up to explosionTime after it appears. It then spawns one explosion at the bomb and four
 * around the main camera, hides its sprite and marks the game won. After gameWonScreenLoadDelay
 * more seconds, it unlocks the next level if the last tried level was at or beyond the furthest
 * unlocked, and loads GameWon.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;
using UnityEngine.SceneManagement;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
public class TimeBombController : MonoBehaviour {


	public float explosionTime = 12.0f;
	private  float explosionElapsedTime;
	public GameObject timeBombExplosion;
	private bool isGameWon=false;
	private float gameWonScreenLoadDelay=1.3f;
	private float gameWonScreenLoadDelayElapsedTime;
	private GameObject mainCam;
	// Use this for initialization
	void Start () {
		mainCam = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		explosionElapsedTime += Time.deltaTime;
		if (explosionElapsedTime >=explosionTime) {
			isGameWon=true;
			// Resetting the timer would repeat the explosions every explosionTime seconds, but
			// with the defaults the 1.3-second scene load comes first.
			explosionElapsedTime=0.0f;
			Instantiate(timeBombExplosion,this.transform.position,this.transform.rotation);

			Vector3 explosionPos1=new Vector3(mainCam.transform.position.x,mainCam.transform.position.y,mainCam.transform.position.z+1.0f);
			Instantiate(timeBombExplosion,explosionPos1,mainCam.transform.rotation);

			Vector3 explosionPos2=new Vector3(mainCam.transform.position.x+5.0f,mainCam.transform.position.y,mainCam.transform.position.z+1.0f);
			Instantiate(timeBombExplosion,explosionPos2,mainCam.transform.rotation);

			Vector3 explosionPos3=new Vector3(mainCam.transform.position.x,mainCam.transform.position.y+5.0f,mainCam.transform.position.z+1.0f);
			Instantiate(timeBombExplosion,explosionPos3,mainCam.transform.rotation);

			Vector3 explosionPos4=new Vector3(mainCam.transform.position.x-5.0f,mainCam.transform.position.y -5.0f,mainCam.transform.position.z+1.0f);
			Instantiate(timeBombExplosion,explosionPos4,mainCam.transform.rotation);

			GetComponent<SpriteRenderer>().sprite =null;
		}
		if(isGameWon){
			gameWonScreenLoadDelayElapsedTime+= Time.deltaTime;
			if(gameWonScreenLoadDelayElapsedTime>=gameWonScreenLoadDelay){

					// Example: with last tried 2 and NextLevel 2, 3 > 2 raises NextLevel to 3.
					// Winning level 1 afterwards leaves it at 3.
					if(PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL")+1>PlayerPrefs.GetInt("NextLevel")){
						PlayerPrefs.SetInt("NextLevel",PlayerPrefs.GetInt("NextLevel")+1);
					}
					 SceneManager.LoadScene("GameWon",LoadSceneMode.Single);
			}
		}

	}
}
}
