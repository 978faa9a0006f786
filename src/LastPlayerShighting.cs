/*
 * Holds a position and a reset value, both initialised to (10000, 10000, 10000).
 */
using UnityEngine;

public class LastPlayerShighting : MonoBehaviour {
	public Vector3 position = new Vector3(10000, 10000, 10000);
	
	public Vector3 resetPosition = new Vector3(10000, 10000, 10000);
}
