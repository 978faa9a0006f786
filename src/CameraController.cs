using UnityEngine;

/// <summary>
/// Follows the player on x and y but keeps its own z, so the view distance stays the same.
/// </summary>
public class CameraController : MonoBehaviour {

	public Transform player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=new Vector3(player.position.x,player.position.y,transform.position.z);
	
	}
}
