using UnityEngine;

/// <summary>
/// Holds health-bar settings; it has no behaviour of its own.
/// </summary>
public class HealthBarController : MonoBehaviour {

	public float speed;
	public RectTransform healthTransform;
	float cachedY;
	float minValue;
	float maxValue;
	int currentHealth;
	public float maxHealth;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
