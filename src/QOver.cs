/*
 * Shows the end-of-match screen in two stages. The "ShowGameOver" message runs ShowGameOver, which
 * sets the game state, picks the success or failure sprites, plays the result tweens, wears down
 * the equipped armor and gloves, and schedules showAds after 0.2 s and ShowQOver after 3 s.
 * ShowQOver then fills the stats panel from the manager that matches GameData.curMode, banks the
 * coin reward, adds twice that reward to the mode's score slot and, after a zombie win, rates
 * accuracy in stars. The static bWin flag drives each branch, and this class only reads it.
 */
using System;
using UnityEngine;

public class QOver : MonoBehaviour
{
	/// <summary>
	/// Whether the match just ended was won; it chooses the sprites, the replay label, the star
	/// rating, the level unlock and whether RePlayBtn advances the zombie level.
	/// </summary>
	public static bool bWin = false;

	public GameObject qOver;

	/// <summary>
	/// ShowGameOver activates, resets and plays these result tweens, and ShowQOver hides them again
	/// 3 s later when the stats panel appears.
	/// </summary>
	public TweenScale[] result;

	public UISlicedSprite resultSS;

	public UISlicedSprite resultBg;

	public GameObject finishObj;

	public GameObject failObj;

	public UILabel kills;

	public UILabel headShots;

	public UILabel time;

	public UILabel reward;

	public GameObject levelObj;

	public UILabel level;

	/// <summary>
	/// ShowQOver indexes stars 0 to 2, so the array needs at least three entries.
	/// </summary>
	public GameObject[] stars;

	public UILabel replay;

	public UILabel getScore;

	public UILabel scoreall;

	/// <summary>
	/// Set true 2.5 s after the stats panel opens, or 3.5 s after a zombie win, and set false when
	/// CBtn closes the panel.
	/// </summary>
	private bool btnEnable;

	private void Start()
	{
		Messenger<string>.AddListener("ResponseQOverBtn", new Callback<string>(this.ResponseQOverBtn));
		Messenger.AddListener("ShowGameOver", new Callback(this.ShowGameOver));
	}

	private void Update()
	{
	}

	/// <summary>
	/// Dispatches on button name. CBtn returns to the map screens, RePlayBtn rebuilds the map and
	/// restarts play, and RankBtn passes the current mode's score and the mode value plus one to
	/// the leaderboard call.
	/// </summary>
	public void ResponseQOverBtn(string btnStr)
	{
		if ("CBtn".Equals(btnStr))
		{
			Ads.ads.displayAdmob();
			this.qOver.SetActiveRecursively(false);
			Messenger<bool>.Broadcast("ShowQMap", true);
			Messenger<bool>.Broadcast("ShowQCommon", true);
			this.btnEnable = false;
		}
		else if ("RePlayBtn".Equals(btnStr))
		{
			// This pairs with the NEXT LEVEL label set in ShowQOver: only a won zombie level moves
			// to the next level before the map is recreated.
			if (GameData.curMode == GameMode.ZombieMode && QOver.bWin)
			{
				QZombieLevel.curSelectLevel++;
			}
			Messenger.Broadcast("CreateMap");
			GameData.gameState = GameState.GAMEPLAY;
			Messenger<bool>.Broadcast("ShowPlay", true);
			Messenger.Broadcast("startGame");
			Messenger.Broadcast("updatePlayData");
			this.qOver.SetActiveRecursively(false);
			Messenger.Broadcast("ClearAllPage");
		}
		else if ("RankBtn".Equals(btnStr))
		{
			// Scores are indexed here by the mode's enum value, while ShowQOver writes fixed slots
			// (0 competitive, 1 zombie, 2 elite, 3 sniper, 4 knife); the two agree only if the
			// enum values follow that order.
			U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[(int)GameData.curMode], (int)(GameData.curMode + 1));
		}
	}

	public void showAds()
	{
		Ads.ads.showAllAds();
	}

	/// <summary>
	/// Runs through Invoke 3 s after ShowGameOver. For each mode it shows kills, headshots, elapsed
	/// seconds and reward, saves coins and scores, and schedules the button flag. At the end it
	/// hides the play HUD.
	/// </summary>
	private void ShowQOver()
	{
		if (GameData.curMode == GameMode.ZombieMode)
		{
			if (QOver.bWin)
			{
				this.replay.text = "NEXT LEVEL";
			}
			else
			{
				this.replay.text = "REPLAY";
			}
		}
		else
		{
			this.replay.text = "REPLAY";
		}
		// Gameplay objects and effects are cleared only here, 3 s after game over, once the result
		// animation has had its time.
		GameData.ClearAll();
		GameData.ClearEffect();
		for (int i = 0; i < this.result.Length; i++)
		{
			this.result[i].gameObject.SetActiveRecursively(false);
		}
		this.qOver.SetActiveRecursively(true);
		if (QOver.bWin)
		{
			this.finishObj.SetActiveRecursively(true);
			this.failObj.SetActiveRecursively(false);
		}
		else
		{
			this.finishObj.SetActiveRecursively(false);
			this.failObj.SetActiveRecursively(true);
		}
		switch (GameData.curMode)
		{
		case GameMode.CompetitiveMode:
		case GameMode.SniperMode:
		case GameMode.KnifeMode:
			this.kills.text = string.Empty + GangsterQModeManager.killedCount;
			this.headShots.text = string.Empty + GangsterQModeManager.headshots;
			// Elapsed seconds are truncated toward zero: a playTime of 12.3 and a Time.time of
			// 95.9 give (int)83.6 = 83.
			this.time.text = string.Empty + (int)(Time.time - GangsterQModeManager.playTime);
			this.reward.text = string.Empty + GangsterQModeManager.totalRewardCoins;
			this.levelObj.SetActiveRecursively(false);
			GameData.saveCoinCount(GameData.coinCount + GangsterQModeManager.totalRewardCoins);
			// The score earned is twice the coin reward: 35 coins show Get Score:70, and that
			// amount is added to the mode's slot below.
			this.getScore.text = "Get Score:" + GangsterQModeManager.totalRewardCoins * 2;
			switch (GameData.curMode)
			{
			case GameMode.CompetitiveMode:
				GameData.addScores(0, GangsterQModeManager.totalRewardCoins * 2);
				this.scoreall.text = "Score:" + GameData.scores[0];
				break;
			case GameMode.SniperMode:
				GameData.addScores(3, GangsterQModeManager.totalRewardCoins * 2);
				this.scoreall.text = "Score:" + GameData.scores[3];
				break;
			case GameMode.KnifeMode:
				GameData.addScores(4, GangsterQModeManager.totalRewardCoins * 2);
				this.scoreall.text = "Score:" + GameData.scores[4];
				break;
			}
			base.Invoke("EnableBtn", 2.5f);
			break;
		case GameMode.ZombieMode:
			this.kills.text = string.Empty + ZombieQModeManager.killedCount;
			this.headShots.text = string.Empty + ZombieQModeManager.headshots;
			this.time.text = string.Empty + (int)(Time.time - ZombieQModeManager.playTime);
			this.reward.text = string.Empty + ZombieQModeManager.totalRewardCoins;
			this.levelObj.SetActiveRecursively(true);
			GameData.saveCoinCount(GameData.coinCount + ZombieQModeManager.totalRewardCoins);
			this.level.text = string.Empty + QZombieLevel.curSelectLevel;
			if (QOver.bWin)
			{
				// Float division of hits by shots: 45 of 50 gives 0.9 and three stars, 30 of 50
				// gives 0.6 and two, and 25 of 50 gives 0.5 and one, because the two-star bound is
				// exclusive. With no shots fired, 0/0 is NaN, every comparison fails and the
				// result is one star.
				float hitRatio = (float)GameData.shoothited / GameData.shootCount;
				UnityEngine.Debug.Log(GameData.shoothited);
				UnityEngine.Debug.Log(GameData.shootCount);
				int starCount = 0;
				if (hitRatio > 0.8f)
				{
					starCount = 3;
					this.stars[0].SetActiveRecursively(true);
					this.stars[1].SetActiveRecursively(true);
					this.stars[2].SetActiveRecursively(true);
				}
				else if (hitRatio <= 0.8f && hitRatio > 0.5f)
				{
					starCount = 2;
					this.stars[0].SetActiveRecursively(true);
					this.stars[1].SetActiveRecursively(true);
					this.stars[2].SetActiveRecursively(false);
				}
				else
				{
					starCount = 1;
					this.stars[0].SetActiveRecursively(true);
					this.stars[1].SetActiveRecursively(false);
					this.stars[2].SetActiveRecursively(false);
				}
				// The stored rank only rises: a better star count is saved, and an equal or lower
				// one leaves the rank unchanged.
				int mapRank = GameData.getMapRank(GameData.curMap, QZombieLevel.curSelectLevel);
				if (starCount > mapRank)
				{
					GameData.saveMapRank(GameData.curMap, QZombieLevel.curSelectLevel, starCount);
				}
				base.Invoke("showTS", 3.5f);
			}
			else
			{
				base.Invoke("EnableBtn", 2.5f);
			}
			// Zombie mode always uses score slot 1, whether the level was won or lost.
			GameData.addScores(1, ZombieQModeManager.totalRewardCoins * 2);
			this.getScore.text = "Score:" + ZombieQModeManager.totalRewardCoins * 2;
			this.scoreall.text = "Score:" + GameData.scores[1];
			break;
		case GameMode.EliteMode:
			this.kills.text = string.Empty + EliteQModeManager.killedCount;
			this.headShots.text = string.Empty + EliteQModeManager.headshots;
			this.time.text = string.Empty + (int)(Time.time - EliteQModeManager.playTime);
			this.reward.text = string.Empty + EliteQModeManager.totalRewardCoins;
			this.levelObj.SetActiveRecursively(false);
			GameData.saveCoinCount(GameData.coinCount + EliteQModeManager.totalRewardCoins);
			base.Invoke("EnableBtn", 2.5f);
			GameData.addScores(2, EliteQModeManager.totalRewardCoins * 2);
			this.getScore.text = "Score:" + EliteQModeManager.totalRewardCoins * 2;
			this.scoreall.text = "Score:" + GameData.scores[2];
			break;
		}
		Messenger<bool>.Broadcast("ShowPlay", false);
	}

	private void EnableBtn()
	{
		this.btnEnable = true;
	}

	private void showTS()
	{
		this.btnEnable = true;
	}

	/// <summary>
	/// Entry point for game over and the only caller of ShowQOver here. On a loss it first adds a
	/// TweenPosition that lowers the player's gun 0.6 units over 2 s; a new component is added on
	/// every loss.
	/// </summary>
	public void ShowGameOver()
	{
		if (!QOver.bWin)
		{
			GameObject gunObject = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().gunObject;
			TweenPosition tweenPosition = gunObject.AddComponent<TweenPosition>();
			tweenPosition.duration = 2f;
			tweenPosition.from = gunObject.transform.localPosition;
			Vector3 from = tweenPosition.from;
			from.y -= 0.6f;
			tweenPosition.to = from;
			tweenPosition.Play(true);
		}
		GameData.gameState = GameState.QGAMEOVER;
		if (QOver.bWin)
		{
			this.resultSS.spriteName = "success";
			this.resultBg.spriteName = "success-di";
			// Unlocks the next level only when the level just won is at or beyond the stored
			// progress for this map. With mapLv[curMap - 1] = 4, winning level 4 saves 5, while
			// winning level 2 saves nothing. curMap is treated as 1-based.
			if (GameData.curMode == GameMode.ZombieMode && QZombieLevel.curSelectLevel >= GameData.mapLv[GameData.curMap - 1])
			{
				GameData.saveMapLevel(GameData.curMap - 1, QZombieLevel.curSelectLevel + 1);
			}
		}
		else
		{
			this.resultSS.spriteName = "failed";
			this.resultBg.spriteName = "failed di";
		}
		for (int i = 0; i < this.result.Length; i++)
		{
			this.result[i].gameObject.SetActiveRecursively(true);
			this.result[i].Reset();
			this.result[i].Play(true);
		}
		// The equipped armor and gloves each lose one life per match. When life reaches zero, one
		// item is taken off the count and the next starts with full life. Row 0 holds the count
		// and row 3 holds the life.
		int index = GameData.curSelectedProps[1];
		// Only an item the player owns is worn down. For example, life 1 drops to 0, so the count
		// falls by one and life is set back to propMaxLife.
		if (GameData.ArmorCP[0, index] > 0)
		{
			GameData.ArmorCP[3, index]--;
			if (GameData.ArmorCP[3, index] <= 0)
			{
				GameData.ArmorCP[0, index]--;
				GameData.ArmorCP[3, index] = GameData.propMaxLife;
			}
			// Count and life are saved after every match so the wear persists. Armor passes type 1
			// here and gloves type 0, matching the curSelectedProps slots they are read from.
			GameData.savePropCount(1, index, GameData.ArmorCP[0, index], false);
			GameData.savePropLife(1, index, GameData.ArmorCP[3, index]);
		}
		index = GameData.curSelectedProps[0];
		if (GameData.GlovesCP[0, index] > 0)
		{
			GameData.GlovesCP[3, index]--;
			if (GameData.GlovesCP[3, index] <= 0)
			{
				GameData.GlovesCP[0, index]--;
				GameData.GlovesCP[3, index] = GameData.propMaxLife;
			}
			GameData.savePropCount(0, index, GameData.GlovesCP[0, index], false);
			GameData.savePropLife(0, index, GameData.GlovesCP[3, index]);
		}
		// The 3 s delay lets the result tweens play before the stats panel replaces them.
		base.Invoke("showAds", 0.2f);
		base.Invoke("ShowQOver", 3f);
		// While the saved rateCount is below 3, each game over raises it by one and shows the
		// rating prompt.
		if (GameData.rateCount < 3)
		{
			GameData.saveRateCount(GameData.rateCount + 1);
			U3dCallAndroid.showRateGame();
		}
	}
}
