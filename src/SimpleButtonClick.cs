/*
 * Button handlers for scene loading. They load a scene by name, replay the level stored as
 * LAST_LEVEL, or quit. They can also advance from the stored last-tried index to the next entry of
 * allLevelsName, saving the new index first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SimpleButtonClick : MonoBehaviour {
	private string[] allLevelsName={"testScene 3","testScene","testScene 1","testScene 2","testScene 4","testScene 5","testScene 6","testScene 7"};
	private int lastTriedLevelID;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void loadSceneGivenName(string sceneName){
		SceneManager.LoadScene(sceneName,LoadSceneMode.Single);
	}

	public void retryLastLevel(){
		Application.LoadLevel(PlayerPrefs.GetString("LAST_LEVEL"));
	}
	
	public void quitThisGame(){
		Application.Quit ();
	}
	
	public void loadNextLevel(){
		// An unset key reads as 0, so the first advance loads index 1.
		lastTriedLevelID=PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL");
		lastTriedLevelID++;
		// Wraps after the last of the 8 levels: 7 becomes 0.
		lastTriedLevelID=lastTriedLevelID%allLevelsName.Length;
		PlayerPrefs.SetInt("LAST_TRIED_LEVEL_SERIAL",lastTriedLevelID);
		Application.LoadLevel(allLevelsName[lastTriedLevelID]);
	}
}
