/*
 * Shows the TOTAL_CASH PlayerPrefs value in a Text, either once at Start or every frame when
 * updateCash is InUpdate, and asks the Android activity for a money reward on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashDisplay : MonoBehaviour {

	public enum processOptions{
		AtStart,
		InUpdate
	}
	public processOptions updateCash = processOptions.AtStart;

	public Text mTextField;

	public static CashDisplay instance;
	// Use this for initialization
	void Start () {
		instance = this;

		mTextField.text = string.Empty+PlayerPrefs.GetInt("TOTAL_CASH",0);
	}
	
	// Update is called once per frame
	void Update () {
		if (updateCash == processOptions.InUpdate) {
			mTextField.text = string.Empty+PlayerPrefs.GetInt("TOTAL_CASH",0);
		}
	}

	//点击事件
	public void OnClickMoney()
	{
		Debug.Log("点击触发事件");
		// Gets the current activity through UnityPlayer and calls its RewardMoney method; the
		// using blocks release both Java references afterwards.
		using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				//执行安卓的方法
				activity.Call("RewardMoney");
			}
		}
	}

}
