using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the speech canvas the first time the zombie enters; it never shows again.
/// </summary>
public class RegionEntryController : MonoBehaviour {
	bool isEnteredAlready=false;
	public Canvas captainSpeechCanvas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.tag=="zombie") {
			if(!isEnteredAlready){
				isEnteredAlready=true;
				captainSpeechCanvas.enabled= true;
			}
		}
	}
}
