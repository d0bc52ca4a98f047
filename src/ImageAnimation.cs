using UnityEngine;

/// <summary>
/// Drives an Animator through the integer CurrentState parameter.
/// </summary>
public class ImageAnimation : MonoBehaviour {

	public Animator
		mAnimator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 1 requests open, 2 requests close.
	/// </summary>
	public void playOpenAnimation(){
		mAnimator.SetInteger("CurrentState",1);
	}

	public void playCloseAnimation(){
		mAnimator.SetInteger("CurrentState",2);
	}
}
