/*
 * On contact with a bullet-tagged collider, it replaces this object with broken parts and adds an
 * offset explosion effect. It also spawns an explosion point at the bullet, started at once and
 * linked to the broken parts.
 */
using UnityEngine;

public class ExplosionControllerScript : MonoBehaviour {

	public GameObject explosion,brokenParts,explosionPoint;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other) {
	if (other.gameObject.tag=="bullet") {

			GameObject obj=Instantiate(brokenParts,gameObject.transform.position,transform.rotation) as GameObject;

			Vector3 sparkPosition=new Vector3(obj.transform.position.x-0.41f,obj.transform.position.y-0.7f,gameObject.transform.position.z-0.5f);
			Instantiate(explosion,sparkPosition,obj.transform.rotation);

			// Destroy takes effect at the end of the frame, so the lines below still run.
			Destroy(gameObject);
			GameObject ePoint=Instantiate(explosionPoint,other.gameObject.transform.position,other.gameObject.transform.rotation) as GameObject;
			TheExplosionScript tes=ePoint.GetComponent<TheExplosionScript>();
			tes.parentGameObject=obj;
			tes.isExplosionStarted=true;
	}
		
	}
}
