using UnityEngine;

/// <summary>
/// Follows the player on x and y but keeps its own z, so the view distance stays the same. A
/// shake jitters it around that point, fading out within half a second.
/// </summary>
public class CameraController : MonoBehaviour {

	public Transform player;
	private float shakeTimeLeft;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=new Vector3(player.position.x,player.position.y,transform.position.z);
		if(shakeTimeLeft>0){
			shakeTimeLeft-=Time.deltaTime;
			Vector3 shake=Random.insideUnitSphere*shakeTimeLeft;
			transform.position=new Vector3(player.position.x+shake.x,player.position.y+shake.y,transform.position.z);
		}
	}

	// Sent by the zombie when a bullet hits it.
	public void DoShake(){
		shakeTimeLeft=0.5f;
	}
}
