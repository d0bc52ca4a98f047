/*
 * Polls the RewardedVideoStatus PlayerPrefs integer every frame while enabled and reacts once to a
 * finished reward. Status 1 adds 10000 to TOTAL_CASH and reopens the weapon store, and 5 reopens
 * it without cash. Statuses 0, 2, 3 and 4 only set the description text. checkForReward stops
 * polling after 1 or 5 until OnEnable runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashReceive : MonoBehaviour {

	public MenuManager_2 m_ManagerScript;
	public Text inappDiscriptionText;
	public bool checkForReward = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(checkForReward){
		if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 1){
				PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH",0)+10000);
				m_ManagerScript.onSuccessfulPurchase();
				checkForReward = false;
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 5){
				m_ManagerScript.onSuccessfulPurchase();
				checkForReward = false;
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 0){
				inappDiscriptionText.text = " ";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 2){
				inappDiscriptionText.text = "Video Skipped! Watch Full Video.";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 3){
				inappDiscriptionText.text = "Unable To Play! Try Again.";
			}

			else if(PlayerPrefs.GetInt("RewardedVideoStatus",0) == 4){
				inappDiscriptionText.text = "Failed To Load! Try Again.";
			}
		}
	}

	void OnEnable(){
		checkForReward = true;
	}
}
