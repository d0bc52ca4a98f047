/*
 * Toggles the GameMusic PlayerPrefs flag between 0 and 1 and shows the matching sprite. A missing
 * key counts as 0, and any other stored value leaves both the sprite and the flag unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour {

	public Sprite musicOnImage,musicOffImage;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("GameMusic",0)==1)
		gameObject.GetComponent<Image>().sprite = musicOnImage;

		else if(PlayerPrefs.GetInt("GameMusic",0)==0)
		gameObject.GetComponent<Image>().sprite = musicOffImage;
	}
	
	public void onMyClick(){
		if(PlayerPrefs.GetInt("GameMusic",0)==1){
		gameObject.GetComponent<Image>().sprite = musicOffImage;
		PlayerPrefs.SetInt("GameMusic",0);
		}

		else if(PlayerPrefs.GetInt("GameMusic",0)==0){
		gameObject.GetComponent<Image>().sprite = musicOnImage;
		PlayerPrefs.SetInt("GameMusic",1);
		}
	}
}
