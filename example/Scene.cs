using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Unity's part: builds the objects a scene file would hold, with every script's public fields
/// wired as the Inspector would, runs its frames and delivers the player's taps. No art: a sprite
/// is its name.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Game time per frame: 0.05 s, so 20 frames make one second. Program runs one such frame after
	/// each command, and Run turns seconds into a count of these frames.
	/// </summary>
	public const float FrameTime = 0.05f;

	/// <summary>
	/// Filled by Panel and emptied at the start of Build, so a rebuild never hides objects left
	/// from an earlier build.
	/// </summary>
	private static List<GameObject> panels = new List<GameObject>();

	/// <summary>
	/// Empties the scene and the Messenger, builds the scene afresh and runs its first frame.
	/// </summary>
	public static void Build()
	{
		// Messenger.Add combines delegates, so without Cleanup the listeners of the new scripts
		// would be added to those of any earlier build.
		Host.Reset();
		Messenger.Cleanup();
		panels.Clear();

		// Tagged MainCamera so it can be found by tag.
		Make("Main Camera", null, "MainCamera").AddComponent<Camera>();
		// Tagged "GUI". Print reports each inset as x, y, width and height, for example "Logo:
		// inset 10 400 64 64".
		Texture("Logo", new Rect(10f, 400f, 64f, 64f));
		Texture("ArmIcon", new Rect(700f, 20f, 80f, 40f));
		Texture("Banner", new Rect(0f, 420f, 800f, 60f));
		Script<AdjustGui>();

		// Print finds this object with FindGameObjectWithTag("Player") and reads gunObject from
		// its Player component, so both the tag and the gun wiring are required.
		GameObject player = Make("Player", null, "Player");
		GameObject gun = Make("Gun", player.transform, null);
		// Print shows this as "gun: 0.3 -0.2 0.5" until some script moves the gun.
		gun.transform.localPosition = new Vector3(0.3f, -0.2f, 0.5f);
		player.AddComponent<Player>().gunObject = gun;
		player.AddComponent<GameSniper>();
		// Each mode manager lives on its own active object and listens for "startGame", so one
		// "send startGame" resets all three sets of match counters.
		Script<GangsterQModeManager>();
		Script<ZombieQModeManager>();
		Script<EliteQModeManager>();

		// Awake reads the clips, so they are wired while the object is inactive.
		GameObject soundObj = Make("GameSoundController", null, null);
		soundObj.SetActive(false);
		GameSoundController sound = soundObj.AddComponent<GameSoundController>();
		sound.button = Clip("click", 0.2f);
		sound.dryFireClip = Clip("dryfire", 0.3f);
		sound.drinkMedkit = Clip("medkit", 1f);
		sound.moneyTake = Clip("money", 1f);
		sound.switchShot = Clip("switch", 0.5f);
		sound.dieClips = new AudioClip[] { Clip("die1", 1.5f), Clip("die2", 2f) };
		sound.hjClips = new AudioClip[] { Clip("background1", 4f), Clip("background2", 5f) };
		sound.Shoot = new AudioClip[] { Clip("shoot", 0.2f) };
		sound.knifeShoot = new AudioClip[] { Clip("knife", 0.3f) };
		// The chained assignment gives all three fields the same clip object.
		sound.clipin = sound.ak47ClipinClip = sound.awpClipin = Clip("clipin", 0.5f);
		sound.clipout = sound.ak37ClipoutClip = sound.awpClipout = Clip("clipout", 0.5f);
		sound.ak47ShootClip = sound.awpShoot = Clip("shot", 0.3f);
		sound.awpBoltpullback = sound.awpBoltpullforward = Clip("bolt", 0.4f);
		soundObj.SetActive(true);

		QCommon common = Script<QCommon>();
		// Made with Make rather than Panel, so it is not in panels and stays visible after Build.
		common.qCommon = Make("QCommonPanel", null, null);
		common.coins = Label("Coins", common.qCommon);
		common.modeLabel = Label("ModeLabel", common.qCommon);
		common.modeSprite = Sprite<UISprite>("ModeSprite", common.qCommon);
		// Every button here sends under "QCommonBtnResponse" with its own object name as the
		// argument, because QBtn broadcasts gameObject.name under msgName.
		Buttons(common.qCommon, "QCommonBtnResponse", "Back", "Setting", "More", "Exit", "DeadStrike", "PlayFC", "Weapon",
			"Shop", "CoinsAdd", "Home", "ChangeMode", "Luck", "12Map", "Equip", "Rank");

		QSetting setting = Script<QSetting>();
		setting.qSetting = Panel("QSettingPanel");
		setting.musicOn = Button("MusicOnBtn", setting.qSetting, "QSettingBtnResponse");
		setting.musicOff = Button("MusicOffBtn", setting.qSetting, "QSettingBtnResponse");
		// Any change to this slider's value sends "OnSensitivity" to the QSetting object.
		setting.sensitivity = Slider("Sensitivity", setting.qSetting, setting.gameObject, "OnSensitivity");
		Button("CloseBtn", setting.qSetting, "QSettingBtnResponse");

		QRank rank = Script<QRank>();
		rank.qRank = Panel("QRankPanel");
		// Five labels, Score1 to Score5, one for each slot of GameData.scores.
		rank.scores = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			rank.scores[i] = Label("Score" + (i + 1), rank.qRank);
		}
		Buttons(rank.qRank, "QRankBtnResponse", "Mode1Rank", "Mode2Rank", "Mode3Rank", "Mode4Rank", "Mode5Rank", "ACHVRank");

		QAiCountSetting aiCount = Script<QAiCountSetting>();
		aiCount.qAiCountSetting = Panel("QAiCountSettingPanel");
		aiCount.countLabel = Label("Count", aiCount.qAiCountSetting);
		aiCount.btnBgs = new GameObject[8];
		for (int i = 0; i < 4; i++)
		{
			GameObject levelBtn = Button("HardLevel" + (i + 1), aiCount.qAiCountSetting, "ResponseShowQAiCountSettingBtn");
			// The backgrounds come in pairs: 2*i is selected and 2*i+1 is unselected for level
			// i+1. For example, HardLevel3 uses entries 4 and 5.
			aiCount.btnBgs[2 * i] = Sprite<UISprite>("HardLevel" + (i + 1) + "Selected", levelBtn).gameObject;
			aiCount.btnBgs[2 * i + 1] = Sprite<UISprite>("HardLevel" + (i + 1) + "Unselected", levelBtn).gameObject;
		}
		Buttons(aiCount.qAiCountSetting, "ResponseShowQAiCountSettingBtn", "OKBtn", "AddBtn", "ReduceBtn");

		QPlay play = Script<QPlay>();
		GameObject hud = play.playObj = Panel("QPlayPanel");
		play.cameraFovS = Slider("CameraFov", hud, play.gameObject, "DoCameraFovS");
		play.backObj = Button("BackBtn", hud, "ResponsePlayBtn");
		play.switchObj = Button("SwitchBtn", hud, "ResponsePlayBtn");
		// Hide and NoHide are plain holders, one for HideBtn and one for ShootBtn, so the HUD can
		// show or hide either holder as a whole.
		play.hideObj = Make("Hide", hud.transform, null);
		Button("HideBtn", play.hideObj, "ResponsePlayBtn");
		play.nohideObj = Make("NoHide", hud.transform, null);
		Button("ShootBtn", play.nohideObj, "ResponsePlayBtn");
		Buttons(hud, "ResponsePlayBtn", "ReloadBtn", "JumpBtn", "SlightBtn", "ClipBtn", "MedicalBtn", "GenageBtn");
		play.gunClip = Label("GunClip", hud);
		play.clipSS = Sprite<UISlicedSprite>("ClipIcon", hud);
		play.medicalCount = Label("MedicalCount", hud);
		play.medicalSS = Sprite<UISlicedSprite>("MedicalIcon", hud);
		play.gCount = Label("GrenadeCount", hud);
		play.gSS = Sprite<UISlicedSprite>("GrenadeIcon", hud);
		play.genageSprite = Sprite<UISlicedSprite>("GenageSprite", hud);
		play.gCool = Sprite<UISprite>("GrenadeCool", hud);
		play.coinsCount = Label("CoinsCount", hud);
		// With no receiver and no function name, a change to Life sends no message.
		play.bloodValue = Slider("Life", hud, null, null);
		play.killCount = Label("KillCount", hud);
		play.rounds = Label("Rounds", hud);
		play.eggObj = Make("EggObj", hud.transform, null);
		Button("EggBtn", play.eggObj, "ResponsePlayBtn");
		play.eggCount = Label("EggCount", play.eggObj);
		play.eggSS = Sprite<UISlicedSprite>("EggIcon", play.eggObj);
		play.eggCool = Sprite<UISprite>("EggCool", play.eggObj);
		play.enemypoint = Sprite<UISprite>("EnemyPoint", hud).gameObject;
		play.enemypoint.transform.localPosition = new Vector3(280f, 100f, 0f);
		play.playerpoint = Sprite<UISprite>("PlayerPoint", hud).gameObject;
		// Print reports this marker's x and y, so "marker: 380 200" is shown until the HUD moves
		// it.
		play.playerpoint.transform.localPosition = new Vector3(380f, 200f, 0f);
		// Three map sprites, the same as the number of rows in GameData.mapWH.
		play.maps = new GameObject[] { Sprite<UISprite>("Map1", hud).gameObject, Sprite<UISprite>("Map2", hud).gameObject, Sprite<UISprite>("Map3", hud).gameObject };
		play.sjSlider = Slider("ZombieZoom", hud, null, null);
		play.leftSlider = Slider("ZombiesLeft", hud, null, null);
		play.snperIcon = Sprite<UISprite>("SniperIcon", hud).gameObject;
		play.ydObj = Sprite<UISprite>("Guide", hud).gameObject;
		// Made at the top level, tagged "Egg" and left inactive. GameData.ClearAll destroys
		// objects with this tag.
		play.egg = Make("Egg", null, "Egg");
		play.egg.AddComponent<Egg>();
		play.egg.AddComponent<Rigidbody>();
		play.egg.SetActive(false);

		QPause pause = Script<QPause>();
		pause.qPause = Panel("QPausePanel");
		pause.musicOn = Button("MusicOnBtn", pause.qPause, "QPauseBtnResponse");
		pause.musicOff = Button("MusicOffBtn", pause.qPause, "QPauseBtnResponse");
		pause.sensitivity = Slider("PauseSensitivity", pause.qPause, pause.gameObject, "OnSensitivityQPause");
		Buttons(pause.qPause, "QPauseBtnResponse", "BackBtn", "ExitBtn");

		QOver over = Script<QOver>();
		// Result and ResultBg are panels that also carry sliced sprites. Each gets a TweenScale
		// that scales from 0.2 up to the default 1 over 0.5 s.
		over.resultSS = Panel("Result").AddComponent<UISlicedSprite>();
		over.resultBg = Panel("ResultBg").AddComponent<UISlicedSprite>();
		over.result = new TweenScale[] { Tween(over.resultSS.gameObject), Tween(over.resultBg.gameObject) };
		over.qOver = Panel("QOverPanel");
		over.finishObj = Sprite<UISprite>("Finish", over.qOver).gameObject;
		over.levelObj = Make("LevelObj", over.finishObj.transform, null);
		over.level = Label("Level", over.levelObj);
		over.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			over.stars[i] = Sprite<UISprite>("Star" + (i + 1), over.levelObj).gameObject;
		}
		over.failObj = Sprite<UISprite>("Fail", over.qOver).gameObject;
		over.kills = Label("Kills", over.qOver);
		over.headShots = Label("HeadShots", over.qOver);
		over.time = Label("Time", over.qOver);
		over.reward = Label("Reward", over.qOver);
		over.getScore = Label("GetScore", over.qOver);
		over.scoreall = Label("ScoreAll", over.qOver);
		Buttons(over.qOver, "ResponseQOverBtn", "CBtn", "RankBtn");
		// The Replay label is a child of RePlayBtn.
		over.replay = Label("Replay", Button("RePlayBtn", over.qOver, "ResponseQOverBtn"));

		// Panels stay active while they are being wired and are hidden only here, just before the
		// first frame, which Program prints.
		foreach (GameObject panel in panels)
		{
			panel.SetActive(false);
		}
		Host.Frame(FrameTime);
	}

	/// <summary>
	/// Runs frames for that long, at least one.
	/// </summary>
	public static void Run(float seconds)
	{
		// Example: 1 s / 0.05 gives 20 frames. 0.02 s rounds to 0, and Max raises that to 1.
		int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
		for (int i = 0; i < frames; i++)
		{
			Host.Frame(FrameTime);
		}
	}

	/// <summary>
	/// The visible component of that type on an object of that name; where there are several, the
	/// one made later, which is drawn on top.
	/// </summary>
	public static T Find<T>(string name) where T : Component
	{
		// Going from the last object back gives the later of two objects with the same name. An
		// object only matches if it is active and carries the component.
		for (int i = Host.scene.Count - 1; i >= 0; i--)
		{
			GameObject go = Host.scene[i];
			if (go.name == name && go.active && go.GetComponent<T>())
			{
				return go.GetComponent<T>();
			}
		}
		return null;
	}

	/// <summary>
	/// Taps the visible button of that name, as NGUI does: OnClick goes to its object.
	/// </summary>
	public static bool Click(string name)
	{
		// The Unity object converts to false when it is null, so the returned bool says whether a
		// button was found.
		QBtn btn = Find<QBtn>(name);
		if (btn)
		{
			// This reaches QBtn.OnClick, which broadcasts "buttonClick" and then msgName with the
			// button's name.
			btn.gameObject.SendMessage("OnClick");
		}
		return btn;
	}

	public static bool Slide(string name, float value)
	{
		UISlider slider = Find<UISlider>(name);
		if (slider)
		{
			// The setter notifies only on a real change, so sliding to the current value sends no
			// message.
			slider.sliderValue = value;
		}
		return slider;
	}

	/// <summary>
	/// The state, then a line for each visible widget and playing sound, then the gun and the
	/// minimap marker.
	/// </summary>
	public static string Print()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("state: " + GameData.gameState);
		// Objects come in creation order. One object can produce several lines: inset, label,
		// sprite, slider, button and any sounds.
		foreach (GameObject go in Host.scene)
		{
			if (!go.active)
			{
				continue;
			}
			GUITexture gt = go.GetComponent<GUITexture>();
			if (gt)
			{
				Rect r = gt.pixelInset;
				sb.AppendLine(go.name + ": inset " + Number(r.x) + " " + Number(r.y) + " " + Number(r.width) + " " + Number(r.height));
			}
			if (go.GetComponent<UILabel>())
			{
				sb.AppendLine(go.name + ": " + go.GetComponent<UILabel>().text);
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite)
			{
				sb.Append(go.name + ": sprite " + sprite.spriteName);
				// White is not printed, pure red is printed as " red", and any other colour as "
				// coloured". Fill is printed only when it is below 1.
				if (sprite.color != Color.white)
				{
					sb.Append(sprite.color == Color.red ? " red" : " coloured");
				}
				if (sprite.fillAmount < 1f)
				{
					sb.Append(" fill " + Number(sprite.fillAmount));
				}
				sb.AppendLine();
			}
			if (go.GetComponent<UISlider>())
			{
				sb.AppendLine(go.name + ": slider " + Number(go.GetComponent<UISlider>().sliderValue));
			}
			if (go.GetComponent<QBtn>())
			{
				sb.AppendLine(go.name + ": button");
			}
			foreach (AudioSource audio in go.GetComponents<AudioSource>())
			{
				if (audio.isPlaying)
				{
					sb.AppendLine("sound: " + audio.clip.name);
				}
			}
		}
		Vector3 gun = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().gunObject.transform.localPosition;
		sb.AppendLine("gun: " + Number(gun.x) + " " + Number(gun.y) + " " + Number(gun.z));
		// Depends on the QPlay script object being active; it is named after its type by Script.
		Vector3 marker = Find<QPlay>("QPlay").playerpoint.transform.localPosition;
		sb.AppendLine("marker: " + Number(marker.x) + " " + Number(marker.y));
		return sb.ToString();
	}

	private static string Number(float f)
	{
		// Invariant culture with at most two decimals. For example, 0.5f gives "0.5", 2f gives "2"
		// and 0.123f gives "0.12".
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	private static GameObject Make(string name, Transform parent, string tag)
	{
		GameObject go = new GameObject(name);
		// A null parent puts the object at the top level.
		go.transform.parent = parent;
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	/// <summary>
	/// A script on an object of its own, which stays active.
	/// </summary>
	private static T Script<T>() where T : MonoBehaviour, new()
	{
		// The object is named after the type, which is why Find<QPlay>("QPlay") can find it.
		return Make(typeof(T).Name, null, null).AddComponent<T>();
	}

	/// <summary>
	/// A panel, hidden when the scene is built.
	/// </summary>
	private static GameObject Panel(string name)
	{
		GameObject go = Make(name, null, null);
		panels.Add(go);
		return go;
	}

	private static void Texture(string name, Rect inset)
	{
		Make(name, null, "GUI").AddComponent<GUITexture>().pixelInset = inset;
	}

	private static AudioClip Clip(string name, float length)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	private static UILabel Label(string name, GameObject parent)
	{
		return Make(name, parent.transform, null).AddComponent<UILabel>();
	}

	private static T Sprite<T>(string name, GameObject parent) where T : UISprite, new()
	{
		T sprite = Make(name, parent.transform, null).AddComponent<T>();
		// The sprite name is the object name, so Print shows, for example, "Map1: sprite Map1".
		sprite.spriteName = name;
		return sprite;
	}

	private static UISlider Slider(string name, GameObject parent, GameObject eventReceiver, string functionName)
	{
		UISlider slider = Make(name, parent.transform, null).AddComponent<UISlider>();
		// The stored value starts at 0, so this assignment would fire the setter's message. It is
		// set before eventReceiver so that building the scene sends nothing.
		slider.sliderValue = 0.5f;
		slider.eventReceiver = eventReceiver;
		slider.functionName = functionName;
		return slider;
	}

	private static TweenScale Tween(GameObject go)
	{
		TweenScale tween = go.AddComponent<TweenScale>();
		tween.from = new Vector3(0.2f, 0.2f, 1f);
		tween.duration = 0.5f;
		return tween;
	}

	private static GameObject Button(string name, GameObject parent, string msgName)
	{
		GameObject go = Make(name, parent.transform, null);
		// msgName is the broadcast name QBtn uses, so it picks which panel script gets the click.
		go.AddComponent<QBtn>().msgName = msgName;
		return go;
	}

	private static void Buttons(GameObject parent, string msgName, params string[] names)
	{
		foreach (string name in names)
		{
			Button(name, parent, msgName);
		}
	}
}
