/*
 * Pins down the rules the jobs rest on by pushing one value to an edge at a time: a count at 1,
 * coins below a price, an empty stock, a second tap inside a cooldown, a page opened twice. Each
 * test writes GameData straight into its static fields or through its save methods, then builds
 * the scene with Game.Load or Game.StartMatch. Scene.Run then runs for just over or under a timer,
 * so that each check falls on one known side of it. Game.Load replaces Game.Log, so a line logged
 * before a new load never counts in a later check. Static fields that other tests read, such as
 * GameData.curMap, GameData.bRadar and QPlay.gStartCoolTime, are put back inside the test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void BackgroundSoundOnlyInAMatchWithSoundOn()
	{
		Game.Load(GameState.QMODE, GameMode.CompetitiveMode);
		// Half a second on the mode page must play no music.
		Scene.Run(0.5f);
		Assert.DoesNotContain("sound: background", Scene.Print());
		Game.StartMatch(GameMode.CompetitiveMode);
		// One clip after another, without a gap.
		for (int i = 0; i < 220; i++)
		{
			Assert.Contains("sound: background", Scene.Print());
			Host.Frame(Scene.FrameTime);
		}
		// Sound off on the pause page neither starts nor stops it; back in the match it stops.
		Game.Click("BackBtn", "MusicOnBtn");
		Assert.Contains("sound: background", Scene.Print());
		Game.Click("BackBtn");
		Assert.DoesNotContain("sound: background", Scene.Print());
		// With sound still off, a button tap plays no click either.
		Scene.Run(0.3f);
		Game.Click("JumpBtn");
		Assert.False(Game.Playing("click"));
	}

	[Fact]
	public void PlayOnTheModePageOpensTheCountPageElsewhereStartsTheMatch()
	{
		// In these three modes Play on the mode page opens the count page; zombie mode instead
		// asks for the map page, which nothing here takes, so the state stays QMODE.
		foreach (GameMode mode in new GameMode[] { GameMode.CompetitiveMode, GameMode.SniperMode, GameMode.KnifeMode })
		{
			Game.Load(GameState.QMODE, mode);
			Game.Click("PlayFC");
			Assert.Equal(GameState.QAICOUNTSETTING, GameData.gameState);
			Assert.True(Game.Shown("OKBtn"));
			Assert.False(Game.Shown("GunClip"));
		}
		Game.Load(GameState.QMODE, GameMode.ZombieMode);
		Game.Click("PlayFC");
		Assert.True(Game.Logged("Messenger: no listener takes ShowQMap"));
		Assert.False(Game.Shown("OKBtn"));
		Assert.Equal(GameState.QMODE, GameData.gameState);

		// From the map page, opening and closing Settings first does not keep Play from starting
		// the match: the HUD shows and the menu bar hides.
		Game.Load(GameState.QMAP, GameMode.CompetitiveMode);
		Game.Click("Setting", "CloseBtn", "PlayFC");
		Assert.Equal(GameState.GAMEPLAY, GameData.gameState);
		Assert.True(Game.Shown("GunClip"));
		Assert.False(Game.Shown("Coins"));
		// The page history is cleared, so Back finds nothing to go back to.
		Messenger.Broadcast("BackPage");
		Assert.False(Game.Logged("Messenger: no listener takes ShowQMap"));
	}

	[Fact]
	public void BackTakesThePageHistoryInOrderAndAPanelIsPushedOnce()
	{
		// Two Settings rounds on the map page, then Rank from a state set to the mode page. The
		// first Back asks only for the mode page and the second for the map page. After the log is
		// cleared, a third Back asks for nothing, so the map page entered the history only once,
		// although Settings was opened from it twice.
		Game.Load(GameState.QMAP, GameMode.CompetitiveMode);
		Game.Click("Setting", "CloseBtn", "Setting", "CloseBtn");
		GameData.gameState = GameState.QMODE;
		Game.Click("Rank", "Back");
		Assert.False(Game.Shown("Mode1Rank"));
		Assert.True(Game.Logged("Messenger: no listener takes ShowQMode"));
		Assert.False(Game.Logged("Messenger: no listener takes ShowQMap"));
		Game.Click("Back");
		Assert.True(Game.Logged("Messenger: no listener takes ShowQMap"));
		Game.Log.GetStringBuilder().Clear();
		Game.Click("Back");
		Assert.False(Game.Logged("Messenger: no listener takes ShowQMap"));
	}

	[Fact]
	public void EscapeOutsideAMatchShowsAnAdThenTheExitDialog()
	{
		Game.Load(GameState.QMODE, GameMode.CompetitiveMode);
		// The key counts during the next frame only; within 1.3 s the AdMob line appears, and the
		// exit dialog follows between 1.3 and 1.6 s.
		Host.PressKey(KeyCode.Escape);
		Scene.Run(1.3f);
		Assert.True(Game.Logged("Ads: showAdmob"));
		Assert.False(Game.Logged("Android: OpenExitDialog"));
		Scene.Run(0.3f);
		Assert.True(Game.Logged("Android: OpenExitDialog"));

		// StartMatch reloads the scene and replaces the log, so the earlier AdMob line cannot
		// satisfy the check; in a match Escape shows no ad over 2 s.
		Game.StartMatch(GameMode.CompetitiveMode);
		Host.PressKey(KeyCode.Escape);
		Scene.Run(2f);
		Assert.False(Game.Logged("Ads: showAdmob"));
	}

	[Fact]
	public void CountStopsAtOneAndIsStoredForTheCurrentModeOnly()
	{
		// The competitive and knife counts are saved as 6 only to see that they stay untouched;
		// sniper starts at 2 with difficulty 2, which shows as level 3.
		GameData.saveCompetitiveModeGCount(6);
		GameData.saveKnifeModeGCount(6);
		GameData.saveSniperModeGCount(2);
		GameData.saveSniperModeAI(2f);
		Game.Load(GameState.QMODE, GameMode.SniperMode);
		Game.Click("PlayFC");
		Assert.Equal("2", Game.Text("Count"));
		Assert.True(Game.Shown("HardLevel3Selected"));
		// Three taps from 2 stop at 1 rather than going below it; OK stores that 1 for sniper mode
		// and as the terrorist count.
		Game.Click("ReduceBtn", "ReduceBtn", "ReduceBtn");
		Assert.Equal("1", Game.Text("Count"));
		Game.Click("OKBtn");
		Assert.Equal(1, GameData.sniperModeGCount);
		Assert.Equal(1, GameData.terroristsCount);
		Assert.Equal(6, GameData.competitiveModeGCount);
		Assert.Equal(6, GameData.knifeModeGCount);
	}

	[Fact]
	public void MedkitHealsUpToFullUsesOneOrIsBought()
	{
		Game.StartMatch(GameMode.CompetitiveMode);
		// Stock and price are set after StartMatch and take effect at the next tap. Life 50 → 90
		// uses one medkit (2 → 1); the next tap stops at 100 rather than 130 and leaves X0; with
		// none left the tap buys 5 for the 20 put in MedicalCP[1, 0], so coins go 500 → 480.
		GameData.savePropCount(2, 0, 2, true);
		GameData.MedicalCP[1, 0] = 20;
		Player.lifeValue = 50;
		Game.Click("MedicalBtn");
		Assert.Equal(90, Player.lifeValue);
		Assert.Equal(1, GameData.MedicalCP[0, 0]);
		Game.Click("MedicalBtn");
		Assert.Equal(100, Player.lifeValue);
		Assert.Equal("X0", Game.Text("MedicalCount"));
		Game.Click("MedicalBtn");
		Assert.Equal(5, GameData.MedicalCP[0, 0]);
		Assert.Equal(480, GameData.coinCount);
		// At full life the medkit is kept.
		Game.Click("MedicalBtn");
		Assert.Equal(5, GameData.MedicalCP[0, 0]);
	}

	[Fact]
	public void SwitchAlternatesTheSlotsOfTheModeOncePerSecond()
	{
		// The sub gun's 12 bullets over 2 clips are stored before the match so its label can be
		// checked after the switch.
		int main = GameData.curSelectedMainGun;
		int sub = GameData.curSelectedSubGun;
		GameData.gunBullets[sub] = 12;
		GameData.saveGunBulletsClip(sub, 2);
		Game.StartMatch(GameMode.CompetitiveMode);
		// A second passes before the first switch; the tap right after it changes nothing, and
		// only after another second does the switch go back to the main gun.
		Scene.Run(1f);
		Game.Click("SwitchBtn");
		Assert.Equal(sub, GameData.curSelectedGun);
		Assert.Equal("12/2", Game.Text("GunClip"));
		Game.Click("SwitchBtn");
		Assert.Equal(sub, GameData.curSelectedGun);
		Scene.Run(1f);
		Game.Click("SwitchBtn");
		Assert.Equal(main, GameData.curSelectedGun);
		// From the grenade, switching returns to the main gun, not the sub gun.
		Game.Click("GenageBtn");
		Assert.Equal((int)GUNS.BOMB, GameData.curSelectedGun);
		Scene.Run(1f);
		Game.Click("SwitchBtn");
		Assert.Equal(main, GameData.curSelectedGun);

		// In sniper mode the first switch from the starting gun goes to the grenade, shown as "0",
		// and the next one to the sub gun.
		Game.StartMatch(GameMode.SniperMode);
		Scene.Run(1f);
		Game.Click("SwitchBtn");
		Assert.Equal((int)GUNS.BOMB, GameData.curSelectedGun);
		Assert.Equal("0", Game.Text("GunClip"));
		Scene.Run(1f);
		Game.Click("SwitchBtn");
		Assert.Equal(sub, GameData.curSelectedGun);
	}

	[Fact]
	public void ClipsAndGrenadesAreBoughtOnlyWithEnoughCoins()
	{
		// The main gun gets 3 clips at a price of 40: one tap buys 5 clips, 3 → 8, and coins go
		// 500 → 460; at 30 coins, below 40, nothing changes.
		int main = GameData.curSelectedMainGun;
		GameData.saveGunBulletsClip(main, 3);
		GameData.gunsBulletsPrice[main] = 40;
		GameData.curSelectedProps[3] = 0;
		GameData.savePropCount(3, 0, 1, true);
		GameData.GrenadeCP[1, 0] = 20;
		Game.StartMatch(GameMode.CompetitiveMode);
		Game.Click("ClipBtn");
		Assert.Equal(8, GameData.gunsBulletsClip[main]);
		Assert.Equal(460, GameData.coinCount);
		GameData.saveCoinCount(30);
		Game.Click("ClipBtn");
		Assert.Equal(8, GameData.gunsBulletsClip[main]);
		Assert.Equal(30, GameData.coinCount);
		// With the grenade chosen, ClipBtn buys grenades instead: 1 → 6 for the 20 put in
		// GrenadeCP[1, 0], so coins go 30 → 10; a further GenageBtn leaves both stock and coins
		// unchanged.
		Game.Click("GenageBtn", "ClipBtn");
		Assert.Equal(6, GameData.GrenadeCP[0, 0]);
		Assert.Equal("X6", Game.Text("GrenadeCount"));
		Assert.Equal(10, GameData.coinCount);
		Game.Click("GenageBtn");
		Assert.Equal(6, GameData.GrenadeCP[0, 0]);
		Assert.Equal(10, GameData.coinCount);
	}

	[Fact]
	public void DecoyIsThrownFromStockOnceAMinuteOrBought()
	{
		GameData.savePropCount(4, 0, 2, true);
		GameData.DecoyCP[1, 0] = 30;
		Game.StartMatch(GameMode.ZombieMode);
		// The player faces yaw 90 with pitch 10, so the throw is checked along x, where the test
		// expects 2500 to one decimal place.
		GameSniper.playerController.eulerAngles = new Vector3(10f, 90f, 0f);
		Game.Click("EggBtn");
		GameObject[] eggs = GameObject.FindGameObjectsWithTag("Egg");
		Assert.Single(eggs);
		Assert.Equal(2500f, eggs[0].rigidbody.force.x, 1);
		Assert.True(Egg.bHasEgg);
		Assert.Equal("X1", Game.Text("EggCount"));
		// The cooldown overlay has started filling.
		Assert.True(Scene.Find<UISprite>("EggCool").fillAmount < 1f);
		// ClearAll drops bHasEgg, so the next tap is refused by the cooldown alone: no egg is
		// thrown and the stock stays at 1.
		GameData.ClearAll();
		Assert.False(Egg.bHasEgg);
		Game.Click("EggBtn");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.Equal(1, GameData.DecoyCP[0, 0]);
		// After 60.1 s the overlay is gone; the first tap throws the last decoy and the second,
		// with stock at 0, buys 5 for 30 (500 → 470) without throwing, so only one egg is found.
		Scene.Run(60.1f);
		Assert.False(Game.Shown("EggCool"));
		Game.Click("EggBtn", "EggBtn");
		Assert.Single(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.Equal(5, GameData.DecoyCP[0, 0]);
		Assert.Equal(470, GameData.coinCount);
	}

	[Fact]
	public void ZoomSliderShowsWithTheSightAndSetsTheFov()
	{
		Game.StartMatch(GameMode.CompetitiveMode);
		Assert.False(Game.Shown("CameraFov"));
		Game.Click("SlightBtn");
		Assert.True(Game.Shown("CameraFov"));
		Assert.False(Game.Shown("SwitchBtn"));
		// The fov is fovmin plus the slider value times 37, so 0.2 gives fovmin + 7.4; moving on
		// to 0.22 is only 0.02, so the fov stays put.
		Scene.Slide("CameraFov", 0.2f);
		Assert.Equal(0.2f * 37f + GameData.fovmin, Camera.mainCamera.fov, 3);
		// Moves under 0.05 are ignored.
		Scene.Slide("CameraFov", 0.22f);
		Assert.Equal(0.2f * 37f + GameData.fovmin, Camera.mainCamera.fov, 3);
		// Closing the sight hides the zoom slider and brings SwitchBtn back.
		Game.Click("SlightBtn");
		Assert.False(Game.Shown("CameraFov"));
		Assert.True(Game.Shown("SwitchBtn"));
	}

	[Fact]
	public void MinimapMarkerFollowsThePlayerWhileRadarIsOn()
	{
		GameData.curMap = 2;
		Game.StartMatch(GameMode.CompetitiveMode);
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		player.position = new Vector3(30f, 0f, 40f);
		player.eulerAngles = new Vector3(0f, 90f, 0f);
		// After 0.2 s the marker's z angle is expected at minus the player's yaw of 90.
		Scene.Run(0.2f);
		Transform marker = Scene.Find<Transform>("PlayerPoint");
		// Map 2 is 300 by 200 with its centre 20 up; the markers stand 100 apart on each axis.
		Assert.Equal(340f, marker.localPosition.x, 3);
		Assert.Equal(140f, marker.localPosition.y, 3);
		Assert.Equal(-90f, marker.eulerAngles.z);
		// One frame with radar off hides the marker; bRadar and curMap go back before the check
		// because they are static and later tests read them.
		GameData.bRadar = false;
		Host.Frame(Scene.FrameTime);
		GameData.bRadar = true;
		GameData.curMap = 1;
		Assert.False(Game.Shown("PlayerPoint"));
	}

	[Fact]
	public void EmptyStocksBlinkCooldownsFillAndTheGuideShowsThreeTimes()
	{
		// An empty medkit stock and a guide count of 2 go in first: the guide shows, and the
		// medkit icon's color differs between 0.6 s and 1.15 s; once the stock is 3, one frame
		// turns the icon back to white.
		GameData.savePropCount(2, 0, 0, true);
		GameData.saveShowYdCount(2);
		Game.StartMatch(GameMode.CompetitiveMode);
		Assert.True(Game.Shown("Guide"));
		Scene.Run(0.6f);
		Color before = Scene.Find<UISprite>("MedicalIcon").color;
		Scene.Run(0.55f);
		Assert.NotEqual(before, Scene.Find<UISprite>("MedicalIcon").color);
		GameData.savePropCount(2, 0, 3, true);
		Host.Frame(Scene.FrameTime);
		Assert.Equal(Color.white, Scene.Find<UISprite>("MedicalIcon").color);
		// The grenade cooldown is dated 4 s back for one frame, after which the fill reads 0.6 to
		// one decimal place; the static field is then moved far into the past.
		QPlay.gStartCoolTime = Time.time - 4f;
		Host.Frame(Scene.FrameTime);
		QPlay.gStartCoolTime = -100f;
		Assert.Equal(0.6f, Scene.Find<UISprite>("GrenadeCool").fillAmount, 1);
		// The guide is gone after about 6.7 s, and the following match, which would be its fourth
		// showing, does not show it.
		Scene.Run(6.1f);
		Assert.False(Game.Shown("Guide"));
		Game.StartMatch(GameMode.CompetitiveMode);
		Assert.False(Game.Shown("Guide"));
	}

	[Fact]
	public void EachModeSavesCoinsAndTwiceThemAsScoreInItsSlot()
	{
		// Each mode with a reward of 10 coins ends with coins 500 → 510 and 20 points in its own
		// slot of scores, zombie 1 through knife 4, and every other slot at 0, as the sum shows;
		// the reward is set on all three managers so that whichever one the mode reads holds 10.
		GameMode[] modes = { GameMode.ZombieMode, GameMode.EliteMode, GameMode.SniperMode, GameMode.KnifeMode };
		int[] slots = { 1, 2, 3, 4 };
		for (int i = 0; i < modes.Length; i++)
		{
			Game.StartMatch(modes[i]);
			GameData.scores = new float[5];
			GangsterQModeManager.totalRewardCoins = ZombieQModeManager.totalRewardCoins = EliteQModeManager.totalRewardCoins = 10;
			QOver.bWin = false;
			Messenger.Broadcast("ShowGameOver");
			Scene.Run(3.1f);
			Assert.Equal(20f, GameData.scores[slots[i]]);
			Assert.Equal(20f, GameData.scores[0] + GameData.scores[1] + GameData.scores[2] + GameData.scores[3] + GameData.scores[4]);
			Assert.Equal(510, GameData.coinCount);
		}
	}

	[Fact]
	public void ZombieWinsGiveStarsByHitRatioRaiseTheRankAndOpenTheNextLevel()
	{
		// Map 3's level is kept in mapLv[2] and starts at 7, so a win on level 7 opens level 8.
		GameData.curMap = 3;
		GameData.saveMapLevel(2, 7);
		GameData.saveMapRank(3, 7, 0);
		// Stars by hits out of 10 shots: 5 → 1, 6 → 2, 9 → 3; the rank keeps the best result, so
		// the last 1-star win leaves it at 3.
		int[] hits = { 5, 6, 9, 5 };
		int[] stars = { 1, 2, 3, 1 };
		int[] ranks = { 1, 2, 3, 3 };
		for (int i = 0; i < hits.Length; i++)
		{
			QZombieLevel.curSelectLevel = 7;
			Game.StartMatch(GameMode.ZombieMode);
			GameData.shootCount = 10;
			GameData.shoothited = hits[i];
			QOver.bWin = true;
			Messenger.Broadcast("ShowGameOver");
			Scene.Run(3.1f);
			Assert.Equal(stars[i] >= 2, Game.Shown("Star2"));
			Assert.Equal(stars[i] == 3, Game.Shown("Star3"));
			Assert.Equal(ranks[i], GameData.getMapRank(3, 7));
		}
		Assert.Equal(8, GameData.mapLv[2]);
		Assert.Equal("NEXT LEVEL", Game.Text("Replay"));
		// The replay button now reads NEXT LEVEL and starts level 8; curMap goes back to 1 for
		// later tests.
		Game.Click("RePlayBtn");
		GameData.curMap = 1;
		Assert.Equal(8, QZombieLevel.curSelectLevel);
		Assert.Equal(GameState.GAMEPLAY, GameData.gameState);
		Assert.True(Game.Shown("GunClip"));
	}

	[Fact]
	public void LossSinksTheGunWearsArmorAndGlovesAndPromptsRateThreeTimesAtMost()
	{
		// After one loss and 2.1 s the gun has sunk to y -0.8. ArmorCP[0, 1] goes 1 → 0 and
		// ArmorCP[3, 1] goes 1 → 5; GlovesCP[0, 0] goes 2 → 1 and GlovesCP[3, 0] goes 1 → 5. A
		// saved rate count of 2 brings the prompt.
		GameData.curSelectedProps[0] = 0;
		GameData.curSelectedProps[1] = 1;
		GameData.ArmorCP[0, 1] = 1;
		GameData.ArmorCP[3, 1] = 1;
		GameData.GlovesCP[0, 0] = 2;
		GameData.GlovesCP[3, 0] = 1;
		GameData.saveRateCount(2);
		Game.StartMatch(GameMode.CompetitiveMode);
		QOver.bWin = false;
		Messenger.Broadcast("ShowGameOver");
		Scene.Run(2.1f);
		Assert.Equal(-0.8f, GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().gunObject.transform.localPosition.y, 3);
		Assert.Equal("failed", Scene.Find<UISprite>("Result").spriteName);
		Assert.Equal(0, GameData.ArmorCP[0, 1]);
		Assert.Equal(5, GameData.ArmorCP[3, 1]);
		Assert.Equal(1, GameData.GlovesCP[0, 0]);
		Assert.Equal(5, GameData.GlovesCP[3, 0]);
		Assert.True(Game.Logged("Android: showRateGame"));
		Game.Log.GetStringBuilder().Clear();
		// A second loss, checked with no frame in between, leaves both armor values and the
		// gloves' 1 as they are and lowers GlovesCP[3, 0] from 5 to 4; the rate count stays at 3
		// and no prompt appears.
		Messenger.Broadcast("ShowGameOver");
		Assert.Equal(5, GameData.ArmorCP[3, 1]);
		Assert.Equal(1, GameData.GlovesCP[0, 0]);
		Assert.Equal(4, GameData.GlovesCP[3, 0]);
		Assert.Equal(3, GameData.rateCount);
		Assert.False(Game.Logged("Android: showRateGame"));
	}
}
