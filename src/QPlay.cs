/*
 * Drives the in-match HUD. Start registers three messages, sets the initial FOV and derives the
 * minimap scale from two marker positions. Update works only during GAMEPLAY: it moves the radar
 * marker, swaps scope and normal controls, blinks icons for items that have run out and fills the
 * grenade and decoy cooldown masks. ResponsePlayBtn turns button names into player flags, weapon
 * switches, purchases and item use, then calls updatePlayData to refresh the labels. ShowPlay
 * opens the HUD and sets GAMEPLAY, or hides it.
 */
using System;
using UnityEngine;

public class QPlay : MonoBehaviour
{
	public GameObject playObj;

	public UISlider cameraFovS;

	private float preCameraFovSV;

	public GameObject backObj;

	public GameObject switchObj;

	public GameObject hideObj;

	public GameObject nohideObj;

	public UILabel gunClip;

	public UILabel medicalCount;

	public UILabel coinsCount;

	public UILabel eggCount;

	public UISlider bloodValue;

	public UILabel gCount;

	public UILabel killCount;

	public UILabel rounds;

	private Player playerScript;

	public UISlicedSprite medicalSS;

	public UISlicedSprite clipSS;

	public UISlicedSprite gSS;

	public UISlicedSprite eggSS;

	private float gunBlinkTime;

	private float eggBlinkTime;

	private float medicalBlinkTime;

	private float switchWTime;

	public GameObject enemypoint;

	public GameObject playerpoint;

	/// <summary>
	/// The marker's starting local position, where it sits when the player stands at the computed
	/// map centre.
	/// </summary>
	public static Vector2 mapRBPos;

	/// <summary>
	/// Marker travel for one full map height: playerpoint minus enemypoint in local y, set in
	/// Start. xDistance below is the same for x.
	/// </summary>
	public static float yDistance;

	public static float xDistance;

	private Transform player;

	public GameObject[] maps;

	public GameObject egg;

	public UISlider sjSlider;

	public UISlider leftSlider;

	/// <summary>
	/// Starts at −100 so the first decoy is not blocked: Time.time + 100 already exceeds the 60 s
	/// cooldown.
	/// </summary>
	private float eggStartCoolTime = -100f;

	private float eggCoolTime = 60f;

	/// <summary>
	/// Must stay the inverse of eggCoolTime so the mask empties exactly when the cooldown ends;
	/// gCoolFillRate 0.1 pairs with gCoolTime 10 in the same way.
	/// </summary>
	private float eggCoolFillRate = 1f / 60f;

	public UISprite eggCool;

	/// <summary>
	/// Public static and never set in this class; the grenade cooldown mask in Update is timed from
	/// it.
	/// </summary>
	public static float gStartCoolTime = -100f;

	public static float gCoolTime = 10f;

	private float gCoolFillRate = 0.1f;

	public UISprite gCool;

	public GameObject eggObj;

	public GameObject snperIcon;

	public UISlicedSprite genageSprite;

	public GameObject ydObj;

	/// <summary>
	/// Time of the last minimap update, used to limit updates to one per 0.1 s.
	/// </summary>
	private float showMapTime;

	public void ShowSniperIcon(bool bshow)
	{
		this.snperIcon.SetActiveRecursively(bshow);
	}

	private void Start()
	{
		Messenger<bool>.AddListener("ShowPlay", new Callback<bool>(this.ShowPlay));
		Messenger.AddListener("updatePlayData", new Callback(this.updatePlayData));
		Messenger<string>.AddListener("ResponsePlayBtn", new Callback<string>(this.ResponsePlayBtn));
		this.preCameraFovSV = this.cameraFovS.sliderValue;
		// FOV maps the 0 to 1 slider linearly onto fovmin to fovmax; for example, slider 0.5 with
		// a range of 20 to 60 gives 40.
		GameData.fov = this.cameraFovS.sliderValue * (GameData.fovmax - GameData.fovmin) + GameData.fovmin;
		QPlay.yDistance = this.playerpoint.transform.localPosition.y - this.enemypoint.transform.localPosition.y;
		QPlay.xDistance = this.playerpoint.transform.localPosition.x - this.enemypoint.transform.localPosition.x;
		QPlay.mapRBPos.x = this.playerpoint.transform.localPosition.x;
		QPlay.mapRBPos.y = this.playerpoint.transform.localPosition.y;
	}

	/// <summary>
	/// Hides the marker when radar is off. Otherwise, at most once every 0.1 s, it converts the
	/// player's world x and z into minimap local coordinates and turns the marker by the player's
	/// yaw. curMap is 1-based for mapWH.
	/// </summary>
	private void ShowMap()
	{
		if (!GameData.bRadar)
		{
			if (this.playerpoint.active)
			{
				this.playerpoint.SetActiveRecursively(false);
			}
			return;
		}
		if (!this.playerpoint.active)
		{
			this.playerpoint.SetActiveRecursively(true);
		}
		if (Time.time - this.showMapTime <= 0.1f)
		{
			return;
		}
		this.showMapTime = Time.time;
		Vector2 mapCentre = new Vector2(GameData.mapWH[GameData.curMap - 1, 0], GameData.mapWH[GameData.curMap - 1, 1]);
		mapCentre.x = GameData.mapWH[GameData.curMap - 1, 0] * 0.5f;
		mapCentre.y = -GameData.mapWH[GameData.curMap - 1, 1] * 0.5f + GameData.mapWH[GameData.curMap - 1, 3];
		if (!this.player)
		{
			this.player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		Vector3 position = this.player.position;
		Vector2 playerOffset;
		// The x offset is centre minus player, but the z offset is player minus centre, so the two
		// axes run in opposite directions on the minimap.
		playerOffset.x = mapCentre.x - position.x;
		playerOffset.y = position.z - mapCentre.y;
		Vector2 markerOffset;
		// Offsets scale by marker travel per map size: with width 200 and xDistance 100, an offset
		// of 50 gives 25, so the marker sits at mapRBPos.x − 25.
		markerOffset.x = playerOffset.x / GameData.mapWH[GameData.curMap - 1, 0] * QPlay.xDistance;
		markerOffset.y = playerOffset.y / GameData.mapWH[GameData.curMap - 1, 1] * QPlay.yDistance;
		Vector3 markerPos;
		markerPos.x = QPlay.mapRBPos.x - markerOffset.x;
		markerPos.y = QPlay.mapRBPos.y - markerOffset.y;
		markerPos.z = this.playerpoint.transform.localPosition.z;
		this.playerpoint.transform.localPosition = markerPos;
		Vector3 eulerAngles = this.player.eulerAngles;
		// World yaw becomes the negative z rotation of the UI marker, which keeps its own x and y
		// angles.
		eulerAngles.z = -eulerAngles.y;
		eulerAngles.x = this.playerpoint.transform.eulerAngles.x;
		eulerAngles.y = this.playerpoint.transform.eulerAngles.y;
		this.playerpoint.transform.eulerAngles = eulerAngles;
	}

	/// <summary>
	/// Outside GAMEPLAY only the zombie slider sync runs, and only in GAMEOVER; radar, cooldowns
	/// and blinking pause.
	/// </summary>
	private void Update()
	{
		if (GameData.gameState != GameState.GAMEPLAY)
		{
			if (GameData.gameState == GameState.GAMEOVER)
			{
				this.sjSlider.sliderValue = TargetCamera.sliderValue;
			}
			return;
		}
		this.ShowMap();
		// The scope view shows the FOV slider and hides the switch and back buttons. The active
		// checks keep SetActiveRecursively from running every frame.
		if (Player.bSight && !this.cameraFovS.gameObject.active)
		{
			this.cameraFovS.gameObject.SetActiveRecursively(true);
			this.switchObj.gameObject.SetActiveRecursively(false);
			this.backObj.gameObject.SetActiveRecursively(false);
		}
		else if (!Player.bSight && this.cameraFovS.gameObject.active)
		{
			this.cameraFovS.gameObject.SetActiveRecursively(false);
			this.switchObj.gameObject.SetActiveRecursively(true);
			this.backObj.gameObject.SetActiveRecursively(true);
		}
		this.SSColorMedical(this.medicalSS, GameData.MedicalCP[0, 0]);
		this.SSColorEgg(this.eggSS, GameData.DecoyCP[0, 0]);
		// With the grenade slot selected, the grenade icon blinks when the selected grenade type
		// is at zero; otherwise the clip icon blinks when the gun's spare clips are at zero.
		if (GameData.curSelectedGun == (int)GUNS.BOMB)
		{
			this.SSColorGun(this.gSS, GameData.GrenadeCP[0, GameData.curSelectedProps[3]]);
		}
		else
		{
			this.SSColorGun(this.clipSS, GameData.gunsBulletsClip[GameData.curSelectedGun]);
		}
		if (GameData.curMode != GameMode.ZombieMode)
		{
			if (this.sjSlider.gameObject.active)
			{
				this.sjSlider.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			if (!this.sjSlider.gameObject.active)
			{
				this.sjSlider.gameObject.SetActiveRecursively(true);
			}
			this.sjSlider.sliderValue = TargetCamera.sliderValue;
		}
		// Grenade mask fill is 1 − elapsed × 0.1: 4 s after the cooldown starts it is 0.6, and
		// after 10 s it hides.
		if (Time.time - QPlay.gStartCoolTime <= QPlay.gCoolTime)
		{
			if (!this.gCool.gameObject.active)
			{
				this.gCool.gameObject.SetActiveRecursively(true);
			}
			this.gCool.fillAmount = 1f - (Time.time - QPlay.gStartCoolTime) * this.gCoolFillRate;
		}
		else if (this.gCool.gameObject.active)
		{
			this.gCool.gameObject.SetActiveRecursively(false);
		}
		if (Time.time - this.eggStartCoolTime <= this.eggCoolTime)
		{
			if (!this.eggCool.gameObject.active)
			{
				this.eggCool.gameObject.SetActiveRecursively(true);
			}
			// Fill is 1 − elapsed / 60, counted from the decoy throw.
			this.eggCool.fillAmount = 1f - (Time.time - this.eggStartCoolTime) * this.eggCoolFillRate;
		}
		else if (this.eggCool.gameObject.active)
		{
			this.eggCool.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// While count is zero or less, flips the icon between white and red every 0.5 s. Once stock
	/// returns it sets white, which is skipped only if the icon has never blinked (blink time still
	/// 0).
	/// </summary>
	public void SSColorMedical(UISlicedSprite ss, int count)
	{
		if (count <= 0)
		{
			if (Time.time - this.medicalBlinkTime > 0.5f)
			{
				this.medicalBlinkTime = Time.time;
				if (ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if (this.medicalBlinkTime != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Same blink logic as SSColorMedical with its own timer, so decoy blinking keeps its own 0.5 s
	/// rhythm.
	/// </summary>
	public void SSColorEgg(UISlicedSprite ss, int count)
	{
		if (count <= 0)
		{
			if (Time.time - this.eggBlinkTime > 0.5f)
			{
				this.eggBlinkTime = Time.time;
				if (ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if (this.eggBlinkTime != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Same blink logic again, timed separately, shared by the clip and grenade icons.
	/// </summary>
	public void SSColorGun(UISlicedSprite ss, int count)
	{
		if (count <= 0)
		{
			if (Time.time - this.gunBlinkTime > 0.5f)
			{
				this.gunBlinkTime = Time.time;
				if (ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if (this.gunBlinkTime != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Handles every HUD button by name; an unknown name does nothing. Reload, jump and sight only
	/// set static Player flags.
	/// </summary>
	public void ResponsePlayBtn(string btnname)
	{
		if ("ReloadBtn".Equals(btnname))
		{
			Player.bPressedReloadBtn = true;
		}
		else if ("JumpBtn".Equals(btnname))
		{
			Player.bPressedJumpBtn = true;
		}
		else if ("SlightBtn".Equals(btnname))
		{
			Player.bPressedSightBtn = true;
			// For sniper guns, bSight is read right after the flag is set: when scoped it shows
			// hideObj if squatting and nohideObj if standing, and when not scoped it shows
			// neither.
			if (this.isSniperGun())
			{
				if (Player.bSight)
				{
					if (!this.playerScript)
					{
						this.playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
					}
					if (this.playerScript.bSquat)
					{
						this.hideObj.SetActiveRecursively(true);
						this.nohideObj.SetActiveRecursively(false);
					}
					else
					{
						this.hideObj.SetActiveRecursively(false);
						this.nohideObj.SetActiveRecursively(true);
					}
				}
				else
				{
					this.hideObj.SetActiveRecursively(false);
					this.nohideObj.SetActiveRecursively(false);
				}
			}
		}
		else if ("BackBtn".Equals(btnname))
		{
			// Pause opens only during play, and gun bullets are saved first.
			if (GameData.gameState == GameState.GAMEPLAY)
			{
				GameData.saveGunBullets();
				Messenger.Broadcast("ShowQPause");
			}
		}
		else if ("HideBtn".Equals(btnname))
		{
			this.hideObj.SetActiveRecursively(false);
			this.nohideObj.SetActiveRecursively(true);
			if (!this.playerScript)
			{
				this.playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			}
			if (this.playerScript)
			{
				this.playerScript.DoNoHide();
			}
		}
		else if ("ShootBtn".Equals(btnname))
		{
			this.hideObj.SetActiveRecursively(true);
			this.nohideObj.SetActiveRecursively(false);
			if (!this.playerScript)
			{
				this.playerScript = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
			}
			if (this.playerScript)
			{
				this.playerScript.DoHide();
			}
		}
		else if ("SwitchBtn".Equals(btnname))
		{
			// Switching is limited to once per second and refused once Player.bGameOver is set.
			if (Time.time - this.switchWTime <= 1f || Player.bGameOver)
			{
				return;
			}
			this.switchWTime = Time.time;
			this.hideObj.SetActiveRecursively(false);
			this.nohideObj.SetActiveRecursively(true);
			// GUNS.BOMB is the slot that "GenageBtn" switches to. In sniper and knife modes
			// switching alternates between the grenade and the sub gun; in other modes it
			// alternates between the main and sub guns.
			if (GameData.curSelectedGun == (int)GUNS.BOMB)
			{
				if (GameData.curMode == GameMode.SniperMode || GameData.curMode == GameMode.KnifeMode)
				{
					Messenger<int>.Broadcast("switchWeapon", GameData.curSelectedSubGun);
				}
				else
				{
					Messenger<int>.Broadcast("switchWeapon", GameData.curSelectedMainGun);
				}
			}
			else if (GameData.curMode == GameMode.SniperMode || GameData.curMode == GameMode.KnifeMode)
			{
				Messenger<int>.Broadcast("switchWeapon", (int)GUNS.BOMB);
			}
			else
			{
				bool isMainGun = false;
				// Any match in mainGunIndex marks the current gun as a main gun, which then
				// switches to the sub gun; any other gun switches to the main gun.
				for (int i = 0; i < QWES.mainGunIndex.Length; i++)
				{
					if (GameData.curSelectedGun == QWES.mainGunIndex[i])
					{
						isMainGun = true;
					}
				}
				if (isMainGun)
				{
					Messenger<int>.Broadcast("switchWeapon", GameData.curSelectedSubGun);
				}
				else
				{
					Messenger<int>.Broadcast("switchWeapon", GameData.curSelectedMainGun);
				}
			}
			this.updatePlayData();
		}
		else if ("ClipBtn".Equals(btnname))
		{
			if (GameData.curSelectedGun != (int)GUNS.BOMB)
			{
				// Buy is called with 5 and the gun's clip price. A nonzero result is added to the
				// saved clip count, and zero changes nothing.
				int clips = GameData.Buy(5, GameData.gunsBulletsPrice[GameData.curSelectedGun]);
				if (clips != 0)
				{
					GameData.saveGunBulletsClip(GameData.curSelectedGun, GameData.gunsBulletsClip[GameData.curSelectedGun] + clips);
					this.updatePlayData();
				}
			}
			else
			{
				int grenade = GameData.curSelectedProps[3];
				// Grenade price comes from row 1 of GrenadeCP for the selected type; the count is
				// in row 0.
				int grenades = GameData.Buy(5, GameData.GrenadeCP[1, grenade]);
				if (grenades != 0)
				{
					GameData.savePropCount(3, grenade, GameData.GrenadeCP[0, grenade] + grenades, true);
					this.updatePlayData();
				}
			}
		}
		else if ("MedicalBtn".Equals(btnname))
		{
			UnityEngine.Debug.Log(Player.lifeValue);
			// A medkit heals 40, capped at 100, and is used only below full health: life 80
			// becomes 100 and uses one kit. With no kits left, the button buys them instead.
			if (GameData.MedicalCP[0, 0] > 0)
			{
				if (Player.lifeValue >= 100)
				{
					return;
				}
				Messenger.Broadcast("DrinkMedkitSound");
				Player.lifeValue += 40;
				if (Player.lifeValue > 100)
				{
					Player.lifeValue = 100;
				}
				// The pre-decrement lowers the in-memory count before that value is saved.
				GameData.savePropCount(2, 0, --GameData.MedicalCP[0, 0], true);
			}
			else
			{
				int medkits = GameData.Buy(5, GameData.MedicalCP[1, 0]);
				if (medkits != 0)
				{
					GameData.savePropCount(2, 0, GameData.MedicalCP[0, 0] + medkits, true);
				}
			}
			this.updatePlayData();
		}
		else if ("GenageBtn".Equals(btnname))
		{
			// The first press switches to the grenade slot; pressing again while it is selected
			// buys grenades, as ClipBtn does.
			if (GameData.curSelectedGun != (int)GUNS.BOMB)
			{
				Messenger<int>.Broadcast("switchWeapon", (int)GUNS.BOMB);
				this.updatePlayData();
			}
			else
			{
				int grenade = GameData.curSelectedProps[3];
				int grenades = GameData.Buy(5, GameData.GrenadeCP[1, grenade]);
				if (grenades != 0)
				{
					GameData.savePropCount(3, grenade, GameData.GrenadeCP[0, grenade] + grenades, true);
					this.updatePlayData();
				}
			}
		}
		else if ("EggBtn".Equals(btnname))
		{
			if (GameData.DecoyCP[0, 0] <= 0)
			{
				int decoys = GameData.Buy(5, GameData.DecoyCP[1, 0]);
				if (decoys != 0)
				{
					GameData.savePropCount(4, 0, GameData.DecoyCP[0, 0] + decoys, true);
					this.updatePlayData();
				}
			}
			else
			{
				// A throw is refused within 60 s of the last one. The cooldown restarts even when
				// Egg.bHasEgg stops the throw.
				if (Time.time - this.eggStartCoolTime <= this.eggCoolTime)
				{
					return;
				}
				this.eggStartCoolTime = Time.time;
				if (!Egg.bHasEgg)
				{
					Vector3 eulerAngles = GameSniper.playerController.eulerAngles;
					// Pitch and roll are zeroed so the decoy launches level along the controller's
					// yaw with a force of 2500.
					eulerAngles.z = (eulerAngles.x = 0f);
					GameObject decoy = UnityEngine.Object.Instantiate(this.egg, GameSniper.playerController.position, Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z)) as GameObject;
					decoy.rigidbody.AddForce(decoy.transform.forward * 2500f);
					GameData.savePropCount(4, 0, --GameData.DecoyCP[0, 0], true);
					this.updatePlayData();
				}
			}
		}
	}

	/// <summary>
	/// Refreshes every HUD label from GameData and the active mode manager; it runs after ammo,
	/// items, coins or weapons change.
	/// </summary>
	public void updatePlayData()
	{
		if (GameData.curSelectedGun == (int)GUNS.BOMB)
		{
			// The grenade slot shows 0 instead of bullets/clips.
			this.gunClip.text = string.Empty + 0;
		}
		else
		{
			this.gunClip.text = string.Empty + GameData.gunBullets[GameData.curSelectedGun] + "/" + GameData.gunsBulletsClip[GameData.curSelectedGun];
		}
		this.medicalCount.text = "X" + GameData.MedicalCP[0, 0];
		this.coinsCount.text = string.Empty + GameData.coinCount;
		this.eggCount.text = "X" + GameData.DecoyCP[0, 0];
		// Life from 0 to 100 maps to the slider's 0 to 1: 65 gives 0.65.
		this.bloodValue.sliderValue = Player.lifeValue * 0.01f;
		this.gCount.text = "X" + GameData.GrenadeCP[0, GameData.curSelectedProps[3]];
		switch (GameData.curMode)
		{
		case GameMode.CompetitiveMode:
		case GameMode.SniperMode:
		case GameMode.KnifeMode:
			this.killCount.text = string.Empty + GangsterQModeManager.killedCount + "/" + GangsterQModeManager.gangstersCount;
			this.rounds.text = string.Empty + GangsterQModeManager.curWave;
			break;
		case GameMode.ZombieMode:
			this.killCount.text = string.Empty + ZombieQModeManager.killedCount + "/" + ZombieQModeManager.zombiesCount;
			this.rounds.text = string.Empty + ZombieQModeManager.curWave;
			// Remaining share uses float division: 30 zombies with 12 killed gives 18/30 = 0.6.
			this.leftSlider.sliderValue = (float)(ZombieQModeManager.zombiesCount - ZombieQModeManager.killedCount) / ZombieQModeManager.zombiesCount;
			break;
		case GameMode.EliteMode:
			this.killCount.text = string.Empty + EliteQModeManager.killedCount;
			this.rounds.text = string.Empty + EliteQModeManager.curWave;
			break;
		}
		if (this.isSniperGun())
		{
			this.snperIcon.SetActiveRecursively(true);
		}
		else
		{
			this.snperIcon.SetActiveRecursively(false);
		}
		// Grenade types 0 to 2 pick their own sprite; any other value falls back to Grenade1.
		switch (GameData.curSelectedProps[3])
		{
		case 0:
			this.genageSprite.spriteName = "Grenade1";
			break;
		case 1:
			this.genageSprite.spriteName = "Grenade2";
			break;
		case 2:
			this.genageSprite.spriteName = "Grenade3";
			break;
		default:
			this.genageSprite.spriteName = "Grenade1";
			break;
		}
	}

	public void HideYd()
	{
		this.ydObj.SetActive(false);
	}

	/// <summary>
	/// Opening saves sensitivity and intelligence settings, sets GAMEPLAY, resets the hide buttons,
	/// hides every map object and the enemy point, and hides the decoy control outside zombie mode.
	/// </summary>
	public void ShowPlay(bool bShowPlay)
	{
		if (bShowPlay)
		{
			GameData.saveSensitivityValue(GameData.sensitivityValue);
			GameData.saveTerroristsIntelligent(GameData.terroristsIntelligent);
			GameData.gameState = GameState.GAMEPLAY;
			this.playObj.SetActiveRecursively(true);
			this.hideObj.SetActiveRecursively(false);
			this.nohideObj.SetActiveRecursively(true);
			for (int i = 0; i < this.maps.Length; i++)
			{
				this.maps[i].SetActiveRecursively(false);
			}
			this.enemypoint.SetActiveRecursively(false);
			if (GameData.curMode != GameMode.ZombieMode)
			{
				this.eggObj.SetActiveRecursively(false);
			}
			this.recommendNextGun();
			// The ydObj hint shows on the first three openings, and HideYd hides each one after 6
			// s.
			if (GameData.showYdCount < 3)
			{
				this.ydObj.SetActive(true);
				GameData.saveShowYdCount(GameData.showYdCount + 1);
				base.Invoke("HideYd", 6f);
				UnityEngine.Debug.Log("GameData.showYdCount:" + GameData.showYdCount);
			}
			else
			{
				this.ydObj.SetActive(false);
			}
		}
		else
		{
			this.playObj.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Applies the slider only after it moves at least 0.05 from the last applied value, then sets
	/// the main camera's FOV.
	/// </summary>
	public void DoCameraFovS()
	{
		if (Mathf.Abs(this.preCameraFovSV - this.cameraFovS.sliderValue) >= 0.05f)
		{
			GameData.fov = this.cameraFovS.sliderValue * (GameData.fovmax - GameData.fovmin) + GameData.fovmin;
			this.preCameraFovSV = this.cameraFovS.sliderValue;
			Camera.mainCamera.fov = GameData.fov;
		}
	}

	private void recommendNextGun()
	{
	}

	/// <summary>
	/// True when the current gun index appears anywhere in QWES.wpSniperIndex.
	/// </summary>
	private bool isSniperGun()
	{
		bool result = false;
		for (int i = 0; i < QWES.wpSniperIndex.Length; i++)
		{
			if (GameData.curSelectedGun == QWES.wpSniperIndex[i])
			{
				result = true;
			}
		}
		return result;
	}
}
