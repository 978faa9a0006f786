/*
 * Jitters the object every frame within radius 0.03 of its starting position.
 */
using UnityEngine;

public class HomeScreenCameraShake : MonoBehaviour
{
	public bool Shaking;
	float ShakeIntensity = 0.03f;
	float ShakeDecay;
	private Vector3 OriginalPos;
	
	
	
	void Start(){
		OriginalPos = transform.position;
	}
	
	void Update(){
	
			transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
		
		
	}
}
