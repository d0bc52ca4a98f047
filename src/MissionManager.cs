using UnityEngine;

/// <summary>
/// Runs the mission's revive: a watched video gives the player new health and closes the revive
/// panel.
/// </summary>
public class MissionManager : MonoBehaviour {

	public FPSPlayer playerHealthScript;
	public GameObject reviveObjects;

	/// <summary>
	/// Hiding the panel stops ReviveUI_Manager polling until it is shown again.
	/// </summary>
	public void onSuccessfulRevive(int health){
		playerHealthScript.hitPoints = health;
		reviveObjects.SetActive(false);
	}
}
