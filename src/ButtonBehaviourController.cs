/*
 * Sets one level-select button's look from the stored NextLevel value: a value equal to this
 * button's ID marks it next to play and starts its animation, a lower value locks it, and a higher
 * one marks it played. Clicking stores the ID as LAST_TRIED_LEVEL_SERIAL and loads that level's
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonBehaviourController : MonoBehaviour {
	public Sprite alreadyPlayedImage,nextLevelToPlayImage,lockedLevelImage;
	private string[] allLevelsName={"testScene 3","testScene","testScene 1","testScene 2","testScene 4","testScene 5","testScene 6","testScene 7"};
	public int thisButtonDayID;
	Animator anim ;
	public Button thisButton;
	// Use this for initialization
	void Start () {
		anim=thisButton.GetComponent<Animator>();
		if(PlayerPrefs.GetInt("NextLevel")==thisButtonDayID){
			thisButton.image.sprite=nextLevelToPlayImage;
			anim.SetBool("ShowScaryAnimation",true);
		}
		else if(PlayerPrefs.GetInt("NextLevel")<thisButtonDayID){
			thisButton.image.sprite=lockedLevelImage;
		}
		else if(PlayerPrefs.GetInt("NextLevel")>thisButtonDayID){
			thisButton.image.sprite=alreadyPlayedImage;
		}


	}

	public void handleThisButtonClick(){
		PlayerPrefs.SetInt("LAST_TRIED_LEVEL_SERIAL",thisButtonDayID);
		// The ID indexes allLevelsName, so it must lie between 0 and 7.
		SceneManager.LoadScene(allLevelsName[thisButtonDayID],LoadSceneMode.Single);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
