using UnityEngine;

/// <summary>
/// A trigger zone that removes the zombie and sends the truck off to the safe zone.
/// </summary>
public class GameOwned : MonoBehaviour {
	public GameObject zombieTruck;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnTriggerEnter2D(Collider2D other) {
		// Matches by object name, not tag.
		if (other.gameObject.name=="zombie") {
			other.gameObject.SetActive(false);
			zombieTruck.SendMessage("takeZombieToSafeZone");
		}
	}
}
