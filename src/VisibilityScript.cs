/*
 * Hides this sprite while a raycast toward target hits anything on ignoreLayerMask's layers within
 * the distance between them, and shows it otherwise.
 */
using UnityEngine;

public class VisibilityScript : MonoBehaviour {
	public Transform target;
	public LayerMask ignoreLayerMask;
	private SpriteRenderer spriteRendr;
	// Use this for initialization
	void Start () {
		spriteRendr=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector2 dir=target.position-transform.position;
		float distance=Vector2.Distance(target.position,transform.position);
		RaycastHit2D hit=Physics2D.Raycast(transform.position,dir,distance,ignoreLayerMask);

		if(hit){
	
			spriteRendr.enabled=false;
		}
		else{
			spriteRendr.enabled=true;
		}
	}
}
