/*
 * Keeps health clamped between minHealth and maxHealth. After each change it shows the value as
 * text and as an image fill, coloured from yellow-green through yellow down to red.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	public int maxHealth=100,currentHealth=100,minHealth;
	public Image healthBarImage;
	public Text healthBarScoreText;
	// Use this for initialization
	void Start () {
		
	}


	public void updatePlayerHealth(int updateAmount){
		currentHealth+=updateAmount;
	
	if (currentHealth > maxHealth) {
			currentHealth = maxHealth;
		}
	if (currentHealth < minHealth) {
			currentHealth=minHealth;
		}
		updateHealthBar();
	}
	private void updateHealthBar(){
		healthBarScoreText.text=": "+currentHealth;
		healthBarImage.fillAmount=getImageFillAmount();
		if (healthBarImage.fillAmount >= 0.5f) {
			// Example: fill 0.75 gives r = 127 + 128 × 0.5 = 191; fill 1 gives 127, and fill 0.5
			// gives 255.
			int rValue =(int)(127+128*((1-healthBarImage.fillAmount)/0.5f));
			healthBarImage.color=new Color32((byte)rValue,255,0,255);


		}else{
			int gValue=(int)(128.0f*healthBarImage.fillAmount/0.5f);
			healthBarImage.color=new Color32(255,(byte)gValue,0,255);
		}

	}
	// Update is called once per frame
	void Update () {
		
	}
	public float getImageFillAmount(){
		// The float cast stops integer division from giving 0.
		return ((float)currentHealth/maxHealth);
	}
}
