/*
 * Shows one mission button as locked or unlocked, using a PlayerPrefs integer read once in Start,
 * and plays a matching click sound. A stored 1 under lockPrefrence unlocks the button. Any other
 * value, including a missing key (default 0), shows the lock sprites and disables Play.
 * openDialogAndFocus and closeDialogAndFocus drive the focus and dialog animators together.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLockManager_2 : MonoBehaviour {

	[Space(15)]
	public Image m_Image;
	public Sprite normalSprite,lockSprite;
	[Space(15)]
	public Image m_FocusImage;
	public Sprite focusImageNormalSprite,focusImageLockSprite;

	[Space(15)]
	public Button
		mPlayButton;
	public ImageAnimation
		mFocusAnimationPlayer,
		mDialogAnimationPlayer;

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
		mFocusAnimationPlayer.playOpenAnimation();
		mDialogAnimationPlayer.playOpenAnimation();
	}

	public void closeDialogAndFocus(){
		mFocusAnimationPlayer.playCloseAnimation();
		mDialogAnimationPlayer.playCloseAnimation();
	}

	private void checkForLock(){
		if (PlayerPrefs.GetInt(lockPrefrence,0)==1) {
			m_Image.sprite = normalSprite;
			m_FocusImage.sprite = focusImageNormalSprite;
			mPlayButton.interactable = true;
		}
		else {
			m_Image.sprite = lockSprite;
			m_FocusImage.sprite = focusImageLockSprite;
			mPlayButton.interactable = false;
		}
	}

	public void playButtonClickAudio(){
		if (PlayerPrefs.GetInt("GameSound",0)==1) {
			// Re-reads the key on every click, so a change made after Start still picks the
			// matching clip even though the sprites stay as Start set them.
			if (PlayerPrefs.GetInt(lockPrefrence,0)==1)
				AudioSource.PlayClipAtPoint(unlockedMissionAudio,Camera.main.transform.position);
			else
				AudioSource.PlayClipAtPoint(lockedMissionAudio,Camera.main.transform.position);
		}
	}
}
