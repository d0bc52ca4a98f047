/*
 * Shows or hides a lock overlay object instead of swapping sprites. A stored 1 under lockPrefrence
 * hides lockImage and enables Start; anything else shows it and disables Start. The lock state is
 * applied once in Start, while the click sound re-reads the key on each call and plays nothing
 * unless GameSound is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLockManager_3 : MonoBehaviour {

	[Space(15)]
	public GameObject
		lockImage;
	[Space(15)]
	public Button
		mStartButton;
	public ImageAnimation_3
		mDialogAnimationPlayer;

	[Space(15)]
	public AudioClip unlockedMissionAudio,lockedMissionAudio;

	[Space(15)]
	public string lockPrefrence = "Is_Level1_Locked";
	
	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
		checkForLock();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void openDialogAndFocus(){
		mDialogAnimationPlayer.playOpenAnimation();
	}

	public void closeDialogAndFocus(){
		mDialogAnimationPlayer.playCloseAnimation();
	}

	private void checkForLock(){
		if (PlayerPrefs.GetInt(lockPrefrence,0)==1) {
			lockImage.SetActive(false);
			mStartButton.interactable = true;
		}
		else {
			lockImage.SetActive(true);
			mStartButton.interactable = false;
		}
	}

	public void playButtonClickAudio(){
		if (PlayerPrefs.GetInt("GameSound",0)==1) {
			if (PlayerPrefs.GetInt(lockPrefrence,0)==1)
				AudioSource.PlayClipAtPoint(unlockedMissionAudio,Camera.main.transform.position);
			else
				AudioSource.PlayClipAtPoint(lockedMissionAudio,Camera.main.transform.position);
		}
	}
}
