// The engine's part for the scenes: builds in code the objects that the game's scenes hold, each
// named so that a command can reach it, with every field that a script reads filled. Sprites, clips
// and animators are blank placeholders named after their use.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Game time per frame. It is an exact binary fraction, so Run(0.5f) counts down 0.375, 0.25,
	/// 0.125 and 0 with no rounding and runs exactly four frames.
	/// </summary>
	public const float frameTime = 0.125f;

	public static GameObject Find(string name){
		// Matches the first object of the loaded scene by name, so names within a scene must
		// differ. An unknown name throws, and the host prints that message and skips the frame.
		return PlayerLoop.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("unknown object " + name);
	}

	/// <summary>
	/// Runs frames for that much game time, at least one.
	/// </summary>
	public static void Run(float seconds){
		// The do-while runs a frame before it tests, so Run(0) and any negative time still run
		// one. Run(0.3f) runs three frames, leaving 0.175, 0.05, then -0.075.
		do PlayerLoop.Frame(frameTime); while((seconds -= frameTime) > 0);
	}

	/// <summary>
	/// A tap on a button wired to that public method of a script on the object.
	/// </summary>
	public static void Tap(string name, string method, string number = null){
		// Components are tried in the order they were added, starting with the Transform every
		// object gets first. The first one with a public method of that name wins.
		foreach(Component component in Find(name).components){
			MethodInfo m = component.GetType().GetMethod(method);
			if(m != null){
				// Every parameter gets the same number text, converted with the invariant culture.
				// An exception thrown inside the method arrives wrapped by Invoke, which is why
				// the host prints the inner message.
				m.Invoke(component, m.GetParameters().Select(p => Convert.ChangeType(number, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				return;
			}
		}
		throw new ArgumentException("unknown method " + method);
	}

	/// <summary>
	/// "Menu" is the main menu, 3_MissionSelection the mission selection, any other name a mission.
	/// </summary>
	public static void Load(string scene){
		// Dropping the old objects and their pending Invoke calls first keeps a timer from the
		// last scene from firing in the new one. PlayerPrefs are kept.
		PlayerLoop.Unload();
		if(scene == "Menu") Menu();
		else if(scene == "3_MissionSelection") MissionSelection();
		else Mission();
	}

	static GameObject Make(string name, bool active = true){
		// The constructor registers the object as active. Hiding it here means that components
		// added afterwards get Awake but not OnEnable until it is shown.
		GameObject o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, bool active = true) where T : Component, new(){
		return Make(name, active).AddComponent<T>();
	}

	static Sprite Art(string name){
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name){
		return new AudioClip { name = name };
	}

	static void Menu(){
		// Awake and OnEnable run inside AddComponent, before the fields below are filled. Start
		// waits for the next frame, when all of them are set.
		MenuManager_2 menu = Add<MenuManager_2>("menu");
		menu.gameObject.AddComponent<AudioSource>();
		menu.buttonClickAudio = Clip("buttonClick");
		menu.pButtonClickAudio = Clip("pButtonClick");
		menu.fadeOutImage = Make("fade", false);
		menu.homeObjects = Make("home");
		menu.moreObjects = Make("more", false);
		menu.settingsObjects = Make("settings", false);
		menu.infoObjects = Make("info", false);
		menu.weaponStoreObjects = Make("store", false);
		menu.quitObjects = Make("quit", false);
		menu.cashInappObjects = Make("cashInapp", false);
		// CashReceive sits on the hidden cashInapp panel, so each time that panel goes from hidden
		// to shown it gets OnEnable again.
		CashReceive receive = menu.cashInappObjects.AddComponent<CashReceive>();
		receive.inappDiscriptionText = menu.cashInappObjects.AddComponent<Text>();
		receive.m_ManagerScript = menu;
		Add<ADController>("ads");
		CashDisplay cash = Add<CashDisplay>("cash");
		cash.mTextField = cash.gameObject.AddComponent<Text>();
		cash.updateCash = CashDisplay.processOptions.InUpdate;
		SoundButton sound = Add<SoundButton>("sound");
		sound.gameObject.AddComponent<Image>();
		sound.soundOnImage = Art("soundOn");
		sound.soundOffImage = Art("soundOff");
		MusicButton music = Add<MusicButton>("music");
		music.gameObject.AddComponent<Image>();
		music.musicOnImage = Art("musicOn");
		music.musicOffImage = Art("musicOff");
	}

	static void MissionSelection(){
		Add<Camera>("camera");
		// One pair of clips is shared by all four mission buttons.
		AudioClip unlocked = Clip("unlockedMission"), locked = Clip("lockedMission");
		CloseDialogs dialogs = Add<CloseDialogs>("dialogs");
		// CloseDialogs holds the three overlay-style missions in order, so slot i is the object
		// named mission(i+1), whose key is Is_Level(i+1)_Locked.
		dialogs.Missions_Btn = new ButtonLockManager_3[3];
		dialogs.glowImages = new GameObject[3];
		for(int i = 0; i < 3; i++){
			string name = "mission" + (i + 1);
			ButtonLockManager_3 mission = dialogs.Missions_Btn[i] = Add<ButtonLockManager_3>(name);
			mission.lockImage = Make(name + "Lock");
			mission.mStartButton = Add<Button>(name + "Start");
			mission.mDialogAnimationPlayer = Add<ImageAnimation_3>(name + "Dialog");
			mission.mDialogAnimationPlayer.mAnimator = mission.mDialogAnimationPlayer.gameObject.AddComponent<Animator>();
			mission.unlockedMissionAudio = unlocked;
			mission.lockedMissionAudio = locked;
			mission.lockPrefrence = "Is_Level" + (i + 1) + "_Locked";
			dialogs.glowImages[i] = Make(name + "Glow", false);
		}
		// The fourth mission shows its lock through sprites, on its own Image and on a focus
		// Image. The focus image's animation player and Animator share the mission4Focus object.
		ButtonLockManager_2 button = Add<ButtonLockManager_2>("mission4");
		button.m_Image = button.gameObject.AddComponent<Image>();
		button.normalSprite = Art("normal");
		button.lockSprite = Art("lock");
		button.m_FocusImage = Add<Image>("mission4Focus");
		button.focusImageNormalSprite = Art("normalFocus");
		button.focusImageLockSprite = Art("lockFocus");
		button.mPlayButton = Add<Button>("mission4Play");
		button.mFocusAnimationPlayer = button.m_FocusImage.gameObject.AddComponent<ImageAnimation>();
		button.mFocusAnimationPlayer.mAnimator = button.m_FocusImage.gameObject.AddComponent<Animator>();
		button.mDialogAnimationPlayer = Add<ImageAnimation>("mission4Dialog");
		button.mDialogAnimationPlayer.mAnimator = button.mDialogAnimationPlayer.gameObject.AddComponent<Animator>();
		button.unlockedMissionAudio = unlocked;
		button.lockedMissionAudio = locked;
		button.lockPrefrence = "Is_Level4_Locked";
	}

	static void Mission(){
		Add<Camera>("camera");
		CrouchImageManager crouch = Add<CrouchImageManager>("crouch");
		crouch.crouchImage = Art("crouch");
		crouch.standImage = Art("stand");
		crouch.gameObject.AddComponent<Image>().sprite = crouch.crouchImage;
		FPSPlayer player = Add<FPSPlayer>("player");
		MissionManager mission = Add<MissionManager>("mission");
		mission.playerHealthScript = player;
		// Revive and complete start hidden, so their scripts get OnEnable only when something
		// shows them.
		ReviveUI_Manager revive = Add<ReviveUI_Manager>("revive", false);
		revive.befRevInnerText = revive.gameObject.AddComponent<Text>();
		revive.m_ManagerScript = mission;
		mission.reviveObjects = revive.gameObject;
		RewardCashDisplay reward = Add<RewardCashDisplay>("complete", false);
		reward.mText = reward.gameObject.AddComponent<Text>();
		reward.playerHealthScript = player;
	}
}
