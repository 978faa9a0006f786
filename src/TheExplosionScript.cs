/*
 * Once isExplosionStarted is set, it grows its circle trigger by explodeFactor each physics step
 * up to maxExplosionRadius, then destroys itself. While it is growing, rigidbodies it touches are
 * pushed away from its centre unless they are tagged Player or zombie.
 */
using UnityEngine;

public class TheExplosionScript : MonoBehaviour {
	public float maxExplosionRadius=2.0f;
	private float currentExplosionRadius;
	public float explodeFactor=0.5f;
	public bool isExplosionStarted=false;
	public GameObject parentGameObject;
	private CircleCollider2D col;
	// Use this for initialization
	void Start () {
		col=GetComponent<CircleCollider2D>();
		currentExplosionRadius=col.radius;
		
	}

	void FixedUpdate() {
		if (isExplosionStarted) {
			if(currentExplosionRadius<maxExplosionRadius){

				// Example: a starting radius of 0.5 reaches 2.0 after three steps, and the object
				// is destroyed on the fourth step.
				currentExplosionRadius+=explodeFactor;
			}else{
				Destroy(gameObject);
			}


			col.radius=currentExplosionRadius;
		}

		
	}
	void OnTriggerEnter2D(Collider2D other) {
		if (isExplosionStarted) {
			if(other.gameObject.GetComponent<Rigidbody2D>()!=null){
				if(other.gameObject.tag!="Player"){
					if(other.gameObject.tag!="zombie"){
						Vector2 enemyPosition=other.transform.position;
						Vector2 explosionPosition=gameObject.transform.position;
						// The push scales with distance, so farther bodies are pushed harder.
						Vector2 forceDirection=540*(enemyPosition-explosionPosition);
						other.gameObject.GetComponent<Rigidbody2D>().AddForce(forceDirection);
						
					}
				}
			}
		}
	}
}
