/*
 * Treats its child objects as food. While the zombie stays inside and PlayerController reports
 * eating, one child is destroyed every half second. When no children remain, it tells the player
 * to add a star and leave the food zone, then destroys itself.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;

namespace UnitySampleAssets.CrossPlatformInput.PlatformSpecific
{
public class ZombieFoodController : MonoBehaviour {
	private float foodElapsedTime;
	private float perItemFoodEatingTime=0.5f;
	private GameObject zombiePlayer;
	private bool msgToPlayerSentAlready = false;
	private PlayerController pc;
	// Use this for initialization
	void Start () {
		zombiePlayer=GameObject.Find("zombie");
		pc=zombiePlayer.GetComponent<PlayerController>();

	}
	
	// Update is called once per frame
	void Update () {
		if (msgToPlayerSentAlready == false && transform.childCount ==0) {
			zombiePlayer.SendMessage("IncreaseStarForThisLevel");
			zombiePlayer.SendMessage("ZombieOutOfFoodZone");
			Destroy(this.gameObject);

		}
	}
	
	public void OnTriggerStay2D(Collider2D other)
	{

		if (other.gameObject.tag=="zombie") {
			zombiePlayer.SendMessage("ZombieOnFoodZone");
			if(pc.isPlayerEating){
				// Time only builds up while the zombie is inside and eating. At 0.5 seconds per
				// item, four children are gone after about 2 seconds of eating.
				foodElapsedTime += Time.deltaTime;
				
				if(foodElapsedTime >= perItemFoodEatingTime){
	
					if (transform.childCount >= 1){
						Destroy(transform.GetChild(transform.childCount-1).gameObject);
						foodElapsedTime=0;
				
					}
					else if(transform.childCount == 0){
					msgToPlayerSentAlready = true;
					
				}
				}
	}
		
	  }
	}

	public void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag=="zombie") {
			zombiePlayer.SendMessage("ZombieOutOfFoodZone");
		}
	}
}
}
