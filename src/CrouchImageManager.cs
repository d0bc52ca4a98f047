using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the button sprite between crouch and stand; isCrouched starts false, so the first click
/// shows standImage.
/// </summary>
public class CrouchImageManager : MonoBehaviour {

	public Sprite crouchImage,standImage;
	
	private bool isCrouched;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void changeButtonImage(){
		if (isCrouched) {
			gameObject.GetComponent<Image>().sprite = crouchImage;
			isCrouched = false;
		}
		else {
			gameObject.GetComponent<Image>().sprite = standImage;
			isCrouched = true;
		}
	}
}
