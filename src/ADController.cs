using UnityEngine;

/// <summary>
/// Asks the Android activity for its ads; instance is set when the scene's ADController wakes.
/// </summary>
public class ADController : MonoBehaviour {

	public static ADController instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// An interstitial ad, shown by the activity's ShowChaPing.
	/// </summary>
	public void ShowChaPing(){
		using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("ShowChaPing");
			}
		}
	}
}
