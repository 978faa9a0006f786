/*
 * Each call to loadNextSpeech writes the next speech from a fixed list into captainSpeechText. The
 * serial starts at -1, so the first call shows the first speech.
 */
using UnityEngine;
using UnityEngine.UI;
public class ZombieCaptainWelcomeInstruction : MonoBehaviour {

	public Text captainSpeechText;
	public Canvas captainSpeechCanvas;
	private string[] captainSpeeches={"Zombie Captain >> Now \"the villains\" will destroy \"the heroes\" from this planet.Huhahaha... \n \n \nare you ready for some training??",
		"Zombie Captain >> Use the mouse for direction.\n\n\nthen hit \"W\" or \"Up Arrow\" to move\n in that direction...",
		"Zombie Captain >> Well done!!!\n\n Drinking some bloods and rotten fleshes are good for your health... \n\n Click & Hold Left Mouse Button to enjoy them...",
		"Zombie Captain >> For Every Mission find this bomb planting zone.\n\n Hit \"Q\" to plant the bomb. \n\n To complete a mission you must successfully explode the bomb...", " "};
	private int currentSpeechSerial=-1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void  loadNextSpeech(){
		currentSpeechSerial++;
		// From the third call on, for serials 2 to 4, the canvas is hidden while the text still
		// updates; RegionEntryController enables it again when the zombie enters its region.
		if(currentSpeechSerial ==2 ||currentSpeechSerial ==3 || currentSpeechSerial ==4){
			captainSpeechCanvas.enabled= false;
		}
		captainSpeechText.text=captainSpeeches[currentSpeechSerial];
	}
}
