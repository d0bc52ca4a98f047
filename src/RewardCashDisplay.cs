using UnityEngine;
using UnityEngine.UI;

public class RewardCashDisplay : MonoBehaviour {

	public Text
		mText;

	public FPSPlayer playerHealthScript;

	private int reward;

	public float
		basicReward = 10000;
	public int
		rewardMultiplier = 10;

	// Use this for initialization
	void Start () {
		// Reward grows with remaining health, e.g. 10000 + 75 * 10 = 10750.
		reward = (int)(basicReward + playerHealthScript.hitPoints * rewardMultiplier);
		mText.text = "$"+reward;
		// Added every time this object starts, so each instance pays out once.
		PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH",0)+reward);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
