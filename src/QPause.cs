/*
 * Shows the pause panel and handles its buttons. ShowQPause stores the current state in preState,
 * switches to QPAUSE and syncs the sensitivity slider and music toggle from GameData.
 * QPauseBtnResponse resumes play, toggles sound, or exits to the map screens; it saves sensitivity
 * on resume and on exit.
 */
using System;
using UnityEngine;

public class QPause : MonoBehaviour
{
	public GameObject qPause;

	public GameObject musicOff;

	public GameObject musicOn;

	public UISlider sensitivity;

	private GameState preState;

	private void Start()
	{
		Messenger<string>.AddListener("QPauseBtnResponse", new Callback<string>(this.QPauseBtnResponse));
		Messenger.AddListener("ShowQPause", new Callback(this.ShowQPause));
	}

	private void Update()
	{
	}

	public void ShowQPause()
	{
		this.sensitivity.sliderValue = GameData.sensitivityValue;
		this.preState = GameData.gameState;
		GameData.gameState = GameState.QPAUSE;
		this.qPause.SetActiveRecursively(true);
		if (GameData.isSound)
		{
			this.musicOff.SetActiveRecursively(false);
			this.musicOn.SetActiveRecursively(true);
		}
		else
		{
			this.musicOff.SetActiveRecursively(true);
			this.musicOn.SetActiveRecursively(false);
		}
		Ads.ads.showAllAds();
	}

	/// <summary>
	/// Writes the slider value to GameData immediately; it is persisted only when BackBtn or
	/// ExitBtn saves it.
	/// </summary>
	public void OnSensitivityQPause()
	{
		GameData.sensitivityValue = this.sensitivity.sliderValue;
	}

	public void QPauseBtnResponse(string btnname)
	{
		if ("BackBtn".Equals(btnname))
		{
			this.qPause.SetActiveRecursively(false);
			GameData.saveSensitivityValue(GameData.sensitivityValue);
			// Resuming relies on QPlay.ShowPlay(true), which sets the state back to GAMEPLAY.
			Messenger<bool>.Broadcast("ShowPlay", true);
		}
		else if ("MusicOnBtn".Equals(btnname))
		{
			this.musicOff.SetActiveRecursively(true);
			this.musicOn.SetActiveRecursively(false);
			GameData.isSound = false;
		}
		else if ("MusicOffBtn".Equals(btnname))
		{
			GameData.isSound = true;
			this.musicOff.SetActiveRecursively(false);
			this.musicOn.SetActiveRecursively(true);
		}
		else if ("ExitBtn".Equals(btnname))
		{
			// Exit clears gameplay objects and effects, then shows the map and common screens
			// while hiding the play HUD.
			Ads.ads.displayAdmob();
			GameData.ClearAll();
			GameData.ClearEffect();
			this.qPause.SetActiveRecursively(false);
			GameData.saveSensitivityValue(GameData.sensitivityValue);
			Messenger<bool>.Broadcast("ShowQMap", true);
			Messenger<bool>.Broadcast("ShowQCommon", true);
			Messenger<bool>.Broadcast("ShowPlay", false);
		}
	}
}
