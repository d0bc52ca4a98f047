// One test a job of ../shared/JOBS.md, on the example's scenes, then the rules those jobs rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuManager_2.MenuState;

public class JobTests {

	/// <summary>
	/// The menu's panel objects. MenuPanels expects exactly one of them to be shown after each
	/// click.
	/// </summary>
	static readonly string[] panels = { "home", "more", "settings", "info", "store", "quit", "cashInapp" };

	public JobTests(){
		// xUnit builds a new instance for each test. Resetting here clears the objects, log,
		// PlayerPrefs, asked scene, quit flag, time and key.
		PlayerLoop.Reset();
	}

	static T Get<T>(string name) where T : Component {
		// Returns null when the object lacks that component. Throws through Find when no object
		// has that name.
		return Scenes.Find(name).GetComponent<T>();
	}

	static bool Shown(string name){
		return Scenes.Find(name).activeSelf;
	}

	static int Cash(){
		return PlayerPrefs.GetInt("TOTAL_CASH", 0);
	}

	static int[] States(params string[] names){
		return names.Select(n => Get<Animator>(n).GetInteger("CurrentState")).ToArray();
	}

	static string[] Sounds(){
		// AudioSource's lines begin with "Sound", so this keeps the sounds in the order they
		// played.
		return PlayerLoop.log.Where(l => l.StartsWith("Sound")).ToArray();
	}

	static void Open(string scene){
		Scenes.Load(scene);
		// One frame after loading runs every Start and the first Update, so a test sees the scene
		// as a player would.
		Scenes.Run(0);
	}

	static MenuManager_2 OpenMenu(){
		Open("Menu");
		return Get<MenuManager_2>("menu");
	}

	/// <summary>
	/// Each row holds the menu method tapped, the one panel left shown, the state it sets, and
	/// whether an interstitial was asked for. Settings, info and store ask for one.
	/// </summary>
	[Theory]
	[InlineData("onSettingButtonClick", "settings", SettingsOpen, true)]
	[InlineData("onMoreButtonClick", "more", MoreOpen, false)]
	[InlineData("onInfoButtonClick", "info", InfoOpen, true)]
	[InlineData("onWeaponStoreButtonClick", "store", WeaponStoreOpen, true)]
	[InlineData("onQuitButtonClick", "quit", Exiting, false)]
	[InlineData("openInappStore", "cashInapp", CashInAppOpen, false)]
	[InlineData("showHomeObjects", "home", Home, false)]
	public void MenuPanels(string click, string panel, MenuManager_2.MenuState state, bool ad){
		MenuManager_2 menu = OpenMenu();
		Scenes.Tap("menu", click);
		Assert.Equal(new[] { panel }, panels.Where(Shown));
		Assert.Equal(state, menu.currentMenuState);
		Assert.Equal(ad, PlayerLoop.log.Contains("Android call: ShowChaPing"));
	}

	[Fact]
	public void BackKeyIsIgnoredForASecondThenQuitsFromHomeAndGoesHomeFromElsewhere(){
		// Time after Open is 0.125. Escape counts only for the first of the next four frames,
		// which end at 0.625, so the menu is still Loading. Four more frames reach 1.125; then
		// Escape from home shows quit, and a second Escape goes home.
		MenuManager_2 menu = OpenMenu();
		PlayerLoop.Press(KeyCode.Escape);
		Scenes.Run(0.5f);
		Assert.Equal(Loading, menu.currentMenuState);
		Scenes.Run(0.5f);
		PlayerLoop.Press(KeyCode.Escape);
		Scenes.Run(0);
		Assert.True(Shown("quit"));
		PlayerLoop.Press(KeyCode.Escape);
		Scenes.Run(0);
		Assert.Equal(Home, menu.currentMenuState);
		Assert.True(Shown("home"));
	}

	/// <summary>
	/// OpenStore 1 opens the menu on the store and clears the flag to 0. Leaving the store with
	/// Sniper 1 asks for 6_Mission3 instead of home. With Sniper 0, or after the cash store was
	/// opened first, home is shown and no scene is asked.
	/// </summary>
	[Theory]
	[InlineData(1, false, "6_Mission3")]
	[InlineData(0, false, null)]
	[InlineData(1, true, null)]
	public void StoreShortcut(int sniper, bool cashStoreFirst, string scene){
		PlayerPrefs.SetInt("OpenStore", 1);
		PlayerPrefs.SetInt("Sniper", sniper);
		MenuManager_2 menu = OpenMenu();
		Assert.True(Shown("store"));
		Assert.Equal(0, PlayerPrefs.GetInt("OpenStore", 1));
		if(cashStoreFirst) menu.openInappStore();
		menu.showHomeObjects();
		Assert.Equal(scene, PlayerLoop.sceneAsked);
		Assert.Equal(scene == null, Shown("home"));
	}

	[Fact]
	public void StartPlayingFadesAndLoadsMissionSelectionOnce(){
		// The fade shows at once. A second call at 0.625 asks for no scene yet, and after 16 more
		// frames the log holds a single load line.
		MenuManager_2 menu = OpenMenu();
		menu.loadMissionSelectionAfter(1);
		Assert.True(Shown("fade"));
		Scenes.Run(0.5f);
		menu.loadMissionSelectionAfter(1);
		Assert.Null(PlayerLoop.sceneAsked);
		Scenes.Run(2);
		Assert.Single(PlayerLoop.log, "Load scene: 3_MissionSelection");
	}

	[Fact]
	public void QuitEndsTheGame(){
		OpenMenu().quitApplication();
		Assert.True(PlayerLoop.quit);
	}

	[Theory]
	[InlineData(1, new[] { "Sound: buttonClick at volume 0.5", "Sound: pButtonClick at volume 1" })]
	[InlineData(0, new string[0])]
	public void ClickSoundsNeedGameSound(int gameSound, string[] sounds){
		// With GameSound 1 the two clicks play at volume 0.5 and 1; with 0, neither plays.
		PlayerPrefs.SetInt("GameSound", gameSound);
		MenuManager_2 menu = OpenMenu();
		menu.playButtonClickSound();
		menu.ButtonSound_play();
		Assert.Equal(sounds, Sounds());
	}

	[Theory]
	[InlineData("sound", "GameSound", null, "soundOff")]
	[InlineData("music", "GameMusic", 1, "musicOn")]
	public void SoundAndMusicButtonsFlipOnlyZeroAndOne(string button, string key, int? stored, string sprite){
		// With no GameSound stored, the button shows soundOff; with GameMusic 1 it shows musicOn.
		if(stored != null) PlayerPrefs.SetInt(key, stored.Value);
		Open("Menu");
		Image image = Get<Image>(button);
		Assert.Equal(sprite, image.sprite.name);
		// A stored 0 flips to 1 and On, and 1 flips back to 0 and Off. Any other value, here 2, is
		// left as it is, with the Off sprite.
		PlayerPrefs.SetInt(key, 0);
		Scenes.Tap(button, "onMyClick");
		Assert.Equal((button + "On", 1), (image.sprite.name, PlayerPrefs.GetInt(key, 0)));
		Scenes.Tap(button, "onMyClick");
		Assert.Equal((button + "Off", 0), (image.sprite.name, PlayerPrefs.GetInt(key, 0)));
		PlayerPrefs.SetInt(key, 2);
		Scenes.Tap(button, "onMyClick");
		Assert.Equal((button + "Off", 2), (image.sprite.name, PlayerPrefs.GetInt(key, 0)));
	}

	[Theory]
	[InlineData(CashDisplay.processOptions.InUpdate, "700")]
	[InlineData(CashDisplay.processOptions.AtStart, "500")]
	public void CashDisplayFollowsOnlyInUpdate(CashDisplay.processOptions option, string later){
		PlayerPrefs.SetInt("TOTAL_CASH", 500);
		// Loading without running a frame lets the option be set before CashDisplay's Start. Both
		// options show 500, but only InUpdate shows the 700 a frame later.
		Scenes.Load("Menu");
		Get<CashDisplay>("cash").updateCash = option;
		Scenes.Run(0);
		Assert.Equal("500", Get<Text>("cash").text);
		PlayerPrefs.SetInt("TOTAL_CASH", 700);
		Scenes.Run(0);
		Assert.Equal(later, Get<Text>("cash").text);
	}

	[Fact]
	public void CashForAVideo(){
		MenuManager_2 menu = OpenMenu();
		// The cash button only asks Android for a RewardMoney video. MoneyReward is what adds the
		// 20000.
		Get<CashDisplay>("cash").OnClickMoney();
		Assert.Contains("Android call: RewardMoney", PlayerLoop.log);
		Assert.Equal(0, Cash());
		menu.MoneyReward();
		Assert.Equal(20000, Cash());
	}

	[Theory]
	[InlineData(1, 10000, null)]
	[InlineData(5, 0, null)]
	[InlineData(0, 0, " ")]
	[InlineData(2, 0, "Video Skipped! Watch Full Video.")]
	[InlineData(3, 0, "Unable To Play! Try Again.")]
	[InlineData(4, 0, "Failed To Load! Try Again.")]
	public void CashDialogResult(int status, int cash, string text){
		MenuManager_2 menu = OpenMenu();
		menu.openInappStore();
		// The status is read within four frames. 1 pays 10000 and 5 pays nothing, and both leave
		// the store shown. 0, 2, 3 and 4 keep the store hidden and set the dialog's message, with
		// 0 setting a single space.
		PlayerPrefs.SetInt("RewardedVideoStatus", status);
		Scenes.Run(0.5f);
		Assert.Equal(cash, Cash());
		Assert.Equal(text == null, Shown("store"));
		Assert.Equal(text, Get<Text>("cashInapp").text);
	}

	[Fact]
	public void CashDialogPaysAgainWhenShownAnew(){
		MenuManager_2 menu = OpenMenu();
		// Status 1 stays stored, so each opening pays 10000 again: two openings give 20000.
		PlayerPrefs.SetInt("RewardedVideoStatus", 1);
		menu.openInappStore();
		Scenes.Run(0);
		menu.openInappStore();
		Scenes.Run(0);
		Assert.Equal(20000, Cash());
	}

	[Theory]
	[InlineData(1, 1, "normal", true, "Sound: unlockedMission")]
	[InlineData(null, null, "lock", false, null)]
	public void MissionButtonWithSprites(int? key, int? gameSound, string sprite, bool playable, string sound){
		// A key of 1 gives the normal sprites, a playable button and the unlocked sound. With no
		// prefs set, the lock sprites show, play is off, and without GameSound nothing plays.
		if(key != null) PlayerPrefs.SetInt("Is_Level4_Locked", key.Value);
		if(gameSound != null) PlayerPrefs.SetInt("GameSound", gameSound.Value);
		Open("3_MissionSelection");
		ButtonLockManager_2 button = Get<ButtonLockManager_2>("mission4");
		Assert.Equal(sprite, Get<Image>("mission4").sprite.name);
		Assert.Equal(sprite + "Focus", Get<Image>("mission4Focus").sprite.name);
		Assert.Equal(playable, Get<Button>("mission4Play").interactable);
		button.openDialogAndFocus();
		// Opening sets CurrentState 1 on both animators, and closing sets 2.
		Assert.Equal(new[] { 1, 1 }, States("mission4Focus", "mission4Dialog"));
		button.closeDialogAndFocus();
		Assert.Equal(new[] { 2, 2 }, States("mission4Focus", "mission4Dialog"));
		button.playButtonClickAudio();
		Assert.Equal(sound == null ? new string[0] : new[] { sound }, Sounds());
	}

	[Theory]
	[InlineData(1, false, true, "Sound: unlockedMission")]
	[InlineData(2, true, false, "Sound: lockedMission")]
	public void MissionButtonWithOverlay(int key, bool locked, bool playable, string sound){
		// Key 1 hides mission2's lock and keeps Start playable, while key 2 shows the lock and
		// disables Start. mission1's key is unset, and its lock stays shown.
		PlayerPrefs.SetInt("Is_Level2_Locked", key);
		PlayerPrefs.SetInt("GameSound", 1);
		Open("3_MissionSelection");
		ButtonLockManager_3 mission = Get<ButtonLockManager_3>("mission2");
		Assert.Equal(locked, Shown("mission2Lock"));
		Assert.Equal(playable, Get<Button>("mission2Start").interactable);
		Assert.True(Shown("mission1Lock"));
		mission.openDialogAndFocus();
		Assert.Equal(new[] { 1 }, States("mission2Dialog"));
		mission.closeDialogAndFocus();
		Assert.Equal(new[] { 2 }, States("mission2Dialog"));
		mission.playButtonClickAudio();
		Assert.Equal(new[] { sound }, Sounds());
	}

	[Fact]
	public void MissionDialogsOpenOneAndCloseTheOthers(){
		Open("3_MissionSelection");
		CloseDialogs dialogs = Get<CloseDialogs>("dialogs");
		// Dialog numbers start at 1. Opening 2 sets mission2's dialog to 1 and the others to 2,
		// and shows only mission2's glow.
		dialogs.openDialog(2);
		Assert.Equal(new[] { 2, 1, 2 }, States("mission1Dialog", "mission2Dialog", "mission3Dialog"));
		Assert.Equal(new[] { false, true, false }, new[] { "mission1Glow", "mission2Glow", "mission3Glow" }.Select(Shown));
		dialogs.closeAllDialogs();
		Assert.Equal(new[] { 2, 2, 2 }, States("mission1Dialog", "mission2Dialog", "mission3Dialog"));
		Assert.DoesNotContain(true, new[] { "mission1Glow", "mission2Glow", "mission3Glow" }.Select(Shown));
	}

	[Fact]
	public void CrouchButtonShowsStandThenCrouch(){
		Open("6_Mission3");
		Scenes.Tap("crouch", "changeButtonImage");
		Assert.Equal("stand", Get<Image>("crouch").sprite.name);
		Scenes.Tap("crouch", "changeButtonImage");
		Assert.Equal("crouch", Get<Image>("crouch").sprite.name);
	}

	[Theory]
	[InlineData(1, 500, null)]
	[InlineData(5, 1000, null)]
	[InlineData(0, 100, "You Are Dying. Watch Video To Gain An Extra Life.")]
	[InlineData(2, 100, "Video Skipped! Watch Full Video.")]
	[InlineData(3, 100, "Unable To Play! Try Again.")]
	[InlineData(4, 100, "Failed To Load! Try Again.")]
	public void ReviveByVideo(int status, float hitPoints, string text){
		Open("6_Mission3");
		PlayerPrefs.SetInt("RewardedVideoStatus", status);
		// Showing the hidden panel sends its OnEnable, then one frame runs. Status 1 sets 500
		// health and 5 sets 1000, and both hide the panel. 0, 2, 3 and 4 leave the default 100 and
		// keep the panel up with a message.
		Scenes.Find("revive").SetActive(true);
		Scenes.Run(0);
		Assert.Equal(hitPoints, Get<FPSPlayer>("player").hitPoints);
		Assert.Equal(text != null, Shown("revive"));
		Assert.Equal(text, Get<Text>("revive").text);
	}

	[Fact]
	public void MissionRewardAddsHealthTimesMultiplier(){
		PlayerPrefs.SetInt("TOTAL_CASH", 250);
		Open("6_Mission3");
		// With 75 hit points the panel shows a 10750 reward, and the saved total becomes 250 +
		// 10750 = 11000.
		Get<FPSPlayer>("player").hitPoints = 75;
		Scenes.Find("complete").SetActive(true);
		Scenes.Run(0);
		Assert.Equal("$10750", Get<Text>("complete").text);
		Assert.Equal(11000, Cash());
	}
}
