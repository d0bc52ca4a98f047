using UnityEngine;

/// <summary>
/// The player; hitPoints is its health, set by a revive and read for the mission reward.
/// </summary>
public class FPSPlayer : MonoBehaviour {

	public float hitPoints = 100;
}
