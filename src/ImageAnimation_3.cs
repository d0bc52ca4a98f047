using UnityEngine;

/// <summary>
/// Same CurrentState contract as ImageAnimation: 1 opens, 2 closes.
/// </summary>
public class ImageAnimation_3 : MonoBehaviour {

	public Animator
		mAnimator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// State 1 opens, state 2 closes.
	/// </summary>
	public void playOpenAnimation(){
		mAnimator.SetInteger("CurrentState",1);
	}

	public void playCloseAnimation(){
		mAnimator.SetInteger("CurrentState",2);
	}
}
