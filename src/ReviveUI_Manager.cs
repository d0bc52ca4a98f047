/*
 * Polls RewardedVideoStatus each frame while enabled to grant a revive once. Status 1 calls
 * onSuccessfulRevive(500) and 5 calls it with 1000, after which polling stops until OnEnable.
 * Statuses 0, 2, 3 and 4 only update the prompt text and keep polling, and other values change
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviveUI_Manager : MonoBehaviour {

	public MissionManager m_ManagerScript;
	public Text befRevInnerText;
	public bool checkForReward = true;

	
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		checkForReward = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(checkForReward){
			if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 1){
				m_ManagerScript.onSuccessfulRevive(500);
				checkForReward = false;
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 5){
				m_ManagerScript.onSuccessfulRevive(1000);
               
				checkForReward = false;
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 0){
				befRevInnerText.text = "You Are Dying. Watch Video To Gain An Extra Life.";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 2){
				befRevInnerText.text = "Video Skipped! Watch Full Video.";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 3){
				befRevInnerText.text = "Unable To Play! Try Again.";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 4){
				befRevInnerText.text = "Failed To Load! Try Again.";
			}
		}
	}
}
