/*
 * Keeps at most one mission dialog open. Missions_Btn and glowImages are paired by index, so
 * glowImages needs at least as many entries.
 */
using UnityEngine;

public class CloseDialogs : MonoBehaviour {

	public ButtonLockManager_3[]
		Missions_Btn;
	public GameObject[]
		glowImages;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void closeAllDialogs(){
		for(int i=0;i<Missions_Btn.Length;i++){
			Missions_Btn[i].closeDialogAndFocus();
			glowImages[i].SetActive(false);
		}
	}

	public void openDialog(int number){
		// number is 1-based; for example, openDialog(2) opens index 1 and closes the rest, while 0
		// or a number past the end closes all of them.
		number--;
		for(int i=0;i<Missions_Btn.Length;i++){
			if(i==number){
				Missions_Btn[i].openDialogAndFocus();
				glowImages[i].SetActive(true);
			}
			else{
				Missions_Btn[i].closeDialogAndFocus();
				glowImages[i].SetActive(false);
			}
		}
	}
}
