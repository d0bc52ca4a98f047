/*
 * Runs the main menu as a state machine: each button handler records a MenuState and activates
 * exactly one of seven panel roots. In Update, Escape goes from Home to the quit panel and from
 * any other listed panel back to Home. PlayerPrefs flags carry state between scenes: OpenStore
 * makes Start open the weapon store, and GameSound gates button sounds. Scene changes go through
 * showHomeObjects, which can jump to the mission scene, and through loadMissionSelectionAfter,
 * which fades out and then loads mission selection after a delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager_2 : MonoBehaviour {

	public static MenuManager_2 instance_ = null;

	public enum MenuState{
		Loading,
		Home,
		MoreOpen,
		SettingsOpen,
		InfoOpen,
		WeaponStoreOpen,
		Exiting,
		CashInAppOpen
	}

	[Header ("Misc objects", order = 0) ,Space(10, order = 1)]
	public GameObject fadeOutImage;
	/// <summary>
	/// Escape does nothing while this is Loading, which lasts until atHome runs or a handler sets
	/// another state.
	/// </summary>
	public MenuState currentMenuState;

	[Space(15, order = 2)]
	public GameObject
		homeObjects,
		moreObjects,
		settingsObjects,
		infoObjects,
		weaponStoreObjects,
		quitObjects,
		cashInappObjects;

	[Space(15, order = 3)]
	public AudioClip
		buttonClickAudio,pButtonClickAudio;
	private AudioSource
		m_Source;

	/// <summary>
	/// Per-instance guard, so repeated loadMissionSelectionAfter calls schedule only one scene
	/// load.
	/// </summary>
	private bool loadOnce;

	private static bool oneTime;

	[Space(15, order = 4)]
	public bool autoLoadMission3;
	// Use this for initialization
	void Start () {

		m_Source = gameObject.GetComponent<AudioSource>();
		// OpenStore is reset to 0 right after use, so the store opens directly only on the menu
		// load that follows the flag being set.
		if(PlayerPrefs.GetInt("OpenStore",0) == 1){
			autoLoadMission3 = true;
			onWeaponStoreButtonClick();
			PlayerPrefs.SetInt("OpenStore",0);
		}
		else {
			// Delays the Home state by one second, so Escape is ignored for that second.
			Invoke("atHome",1);
		}

		instance_ = this;
	}
	
	private void atHome(){
		currentMenuState = MenuState.Home;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){

			if(currentMenuState == MenuState.Home){
				onQuitButtonClick();
			}

			else if(currentMenuState == MenuState.MoreOpen||
			        currentMenuState == MenuState.SettingsOpen||
			        currentMenuState == MenuState.InfoOpen||
			        currentMenuState == MenuState.WeaponStoreOpen||
			        currentMenuState == MenuState.Exiting||
			        currentMenuState == MenuState.CashInAppOpen){
				showHomeObjects();
			}
		}
	}

	public void onSettingButtonClick(){
		currentMenuState = MenuState.SettingsOpen;
		homeObjects.SetActive(false);
		moreObjects.SetActive(false);
		settingsObjects.SetActive(true);
		infoObjects.SetActive(false);
		weaponStoreObjects.SetActive(false);
		quitObjects.SetActive(false);
		cashInappObjects.SetActive(false);
		Debug.Log("设置");
		ADController.instance.ShowChaPing();
	}

    //显示主页
	public void showHomeObjects(){
		// Example: after arriving via OpenStore with Sniper set to 1, Back or Escape from the
		// store loads 6_Mission3 instead of showing the home panel.
		if(autoLoadMission3&&PlayerPrefs.GetInt("Sniper",0)==1){
			Application.LoadLevelAsync("6_Mission3");
		}
		else{
			currentMenuState = MenuState.Home;
			homeObjects.SetActive(true);
			moreObjects.SetActive(false);
			settingsObjects.SetActive(false);
			infoObjects.SetActive(false);
			weaponStoreObjects.SetActive(false);
			quitObjects.SetActive(false);
			cashInappObjects.SetActive(false);
			autoLoadMission3 = false;
		}
	}

	public void onMoreButtonClick(){
		currentMenuState = MenuState.MoreOpen;
		homeObjects.SetActive(false);
		moreObjects.SetActive(true);
		settingsObjects.SetActive(false);
		infoObjects.SetActive(false);
		weaponStoreObjects.SetActive(false);
		quitObjects.SetActive(false);
		cashInappObjects.SetActive(false);
	}

	public void onInfoButtonClick(){
		currentMenuState = MenuState.InfoOpen;
		homeObjects.SetActive(false);
		moreObjects.SetActive(false);
		settingsObjects.SetActive(false);
		infoObjects.SetActive(true);
		weaponStoreObjects.SetActive(false);
		quitObjects.SetActive(false);
		cashInappObjects.SetActive(false);
		Debug.Log("教程");
		ADController.instance.ShowChaPing();

	}

	public void onWeaponStoreButtonClick(){
		currentMenuState = MenuState.WeaponStoreOpen;
		homeObjects.SetActive(false);
		moreObjects.SetActive(false);
		settingsObjects.SetActive(false);
		infoObjects.SetActive(false);
		weaponStoreObjects.SetActive(true);
		quitObjects.SetActive(false);
		cashInappObjects.SetActive(false);
		Debug.Log("商店");
		ADController.instance.ShowChaPing();
	}

	//退出
	public void onQuitButtonClick(){
		currentMenuState = MenuState.Exiting;
		homeObjects.SetActive(false);
		moreObjects.SetActive(false);
		settingsObjects.SetActive(false);
		infoObjects.SetActive(false);
		weaponStoreObjects.SetActive(false);
		quitObjects.SetActive(true);
		cashInappObjects.SetActive(false);
	}

	public void openInappStore(){
		currentMenuState = MenuState.CashInAppOpen;
		homeObjects.SetActive(false);
		moreObjects.SetActive(false);
		settingsObjects.SetActive(false);
		infoObjects.SetActive(false);
		weaponStoreObjects.SetActive(false);
		quitObjects.SetActive(false);
		cashInappObjects.SetActive(true);
		// Cleared so that returning home from the cash store no longer jumps to the mission scene.
		autoLoadMission3 = false;
	}
    //退出游戏
	public void quitApplication(){
		Application.Quit();
	}

	public void playButtonClickSound(){
		if (PlayerPrefs.GetInt("GameSound",0)==1) {
			m_Source.PlayOneShot(buttonClickAudio,0.5F);
		}
	}
	public void ButtonSound_play(){
		if (PlayerPrefs.GetInt("GameSound",0)==1) {
			m_Source.PlayOneShot(pButtonClickAudio,1F);
		}
	}

	/// <summary>
	/// Shows fadeOutImage at once and loads 3_MissionSelection after delay seconds; once loadOnce
	/// is set, later calls on this instance only log.
	/// </summary>
	public void loadMissionSelectionAfter(float delay){
		if(!loadOnce){
		  if(!oneTime){
		    oneTime = true;
		  }
		  loadOnce = true;
		  fadeOutImage.SetActive(true);
		  Invoke("loadMS",delay);
		}
		Debug.Log("开始");
	}

	private void loadMS(){
		//进入选关卡界面
		Application.LoadLevelAsync("3_MissionSelection");
	}

	//when the app purchase a product
	public void onSuccessfulPurchase(){
		// Called by CashReceive after a rewarded video result, which returns the player to the
		// weapon store.
		onWeaponStoreButtonClick();
	}

	/// <summary>
	/// Adds 20000 to TOTAL_CASH in PlayerPrefs. Nothing here refreshes the menu, so CashDisplay
	/// shows the new total only in InUpdate mode or on its next Start.
	/// </summary>
	public void MoneyReward()
	{ 
		Debug.Log("激励回调");
		//播完之后回调
		PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH",0)+20000);
	}

}
