/*
 * Sets the rigidbody's velocity once, along local right, scaled by speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletController : MonoBehaviour {
	public float speed;

	void Start () {
		GetComponent<Rigidbody2D>().velocity = transform.right * speed;
	}

	void OnTriggerEnter2D(Collider2D other) {
	}
}
