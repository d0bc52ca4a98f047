/*
 * Toggles the GameSound PlayerPrefs flag between 0 and 1 with the matching sprite; the button
 * click sounds elsewhere play only when it is 1. A missing key counts as 0, and other stored
 * values change nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {

	public Sprite soundOnImage,soundOffImage;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("GameSound",0)==1)
		gameObject.GetComponent<Image>().sprite = soundOnImage;

		else if(PlayerPrefs.GetInt("GameSound",0)==0)
		gameObject.GetComponent<Image>().sprite = soundOffImage;
	}
	
	public void onMyClick(){
		if(PlayerPrefs.GetInt("GameSound",0)==1){
		gameObject.GetComponent<Image>().sprite = soundOffImage;
		PlayerPrefs.SetInt("GameSound",0);
		}

		else if(PlayerPrefs.GetInt("GameSound",0)==0){
		gameObject.GetComponent<Image>().sprite = soundOnImage;
		PlayerPrefs.SetInt("GameSound",1);
		}
	}
}
