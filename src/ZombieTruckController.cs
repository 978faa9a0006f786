using UnityEngine;

/// <summary>
/// Once told to, the truck moves in 2D toward its destination at 5 units per second and stops
/// there.
/// </summary>
public class ZombieTruckController : MonoBehaviour {
	private bool isGameOwned=false;
	public Transform zombieTruckDestination;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isGameOwned){
			// Setting a Vector2 onto the position sets z to 0.
			transform.position=Vector2.MoveTowards(new Vector2(transform.position.x,transform.position.y),new Vector2(zombieTruckDestination.position.x,zombieTruckDestination.position.y),5*Time.deltaTime);
		}
	}
	public void takeZombieToSafeZone(){
		isGameOwned=true;
	}
}
