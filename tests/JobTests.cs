using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job the scripts do, through the example's scene.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Against the stub's default 800 by 480 screen, 1600 by 240 doubles every x and width and
	/// halves every y and height, so the banner comes out 1600 wide and 30 high, while the arm
	/// icon's height follows the doubled width to 80; at 4 by 2 every scale is under 0.01, so each
	/// size is raised to the 1-pixel floor while positions stay fractional.
	/// </summary>
	[Theory]
	// Square and "Arm" insets scale their height with the width's scale, others with the
	// height's; none goes below 1 pixel.
	[InlineData(1600, 240, "Logo: inset 20 200 128 128", "ArmIcon: inset 1400 10 160 80", "Banner: inset 0 210 1600 30")]
	[InlineData(4, 2, "Logo: inset 0.05 1.67 1 1", "ArmIcon: inset 3.5 0.08 1 1", "Banner: inset 0 1.75 4 1")]
	public void ScreenFitRescalesGuiTextures(int width, int height, string logo, string arm, string banner)
	{
		// Screen's size is static and is read while Load builds the scene, so it is set first; the
		// finally block puts back 800 by 480 even if Load throws, since the other tests expect
		// that size.
		Screen.width = width;
		Screen.height = height;
		try
		{
			Game.Load(GameState.QMODE, GameMode.CompetitiveMode);
		}
		finally
		{
			Screen.width = 800;
			Screen.height = 480;
		}
		Assert.Contains(logo, Scene.Print());
		Assert.Contains(arm, Scene.Print());
		Assert.Contains(banner, Scene.Print());
	}

	[Fact]
	public void SoundsPlayInTheMatchAndOnTheirMessages()
	{
		Game.StartMatch(GameMode.CompetitiveMode);
		Assert.True(Game.Playing("background1") || Game.Playing("background2"));
		Game.Click("JumpBtn");
		Assert.True(Game.Playing("click"));
		// Each message name with the clip it must start; no frame runs between a broadcast and its
		// check, so the clip has to start within the broadcast itself.
		string[,] sounds = { { "DrinkMedkitSound", "medkit" }, { "MoneyTakeSound", "money" }, { "SwitchShotSound", "switch" }, { "dryFire", "dryfire" } };
		for (int i = 0; i < sounds.GetLength(0); i++)
		{
			Messenger.Broadcast(sounds[i, 0]);
			Assert.True(Game.Playing(sounds[i, 1]), sounds[i, 0]);
		}
		// PlayGDie is accepted with either die clip, as the music is with either background clip.
		Messenger.Broadcast("PlayGDie");
		Assert.True(Game.Playing("die1") || Game.Playing("die2"));
	}

	[Fact]
	public void MenuBarShowsCoinsAndModeAndRoutesItsButtons()
	{
		Game.Load(GameState.QMODE, GameMode.ZombieMode);
		// The coins change after Load, and the UpdateQCommon broadcast is what makes the label
		// read the new 250.
		GameData.saveCoinCount(250);
		Messenger.Broadcast("UpdateQCommon");
		Assert.Equal("250", Game.Text("Coins"));
		Assert.Equal("ZOMBIE MODE", Game.Text("ModeLabel"));
		Assert.Equal("ZMode", Scene.Find<UISprite>("ModeSprite").spriteName);
		string[,] routes =
		{
			{ "More", "Android: ShowMoreGames" }, { "DeadStrike", "Android: OpenDownload com.deadstrike.ds" },
			{ "Shop", "TapjoyAds: ShowOffer" }, { "CoinsAdd", "TapjoyAds: ShowOffer" }, { "Weapon", "no listener takes ShowQWES" },
			{ "Home", "no listener takes ShowQMode" }, { "Luck", "no listener takes ShowQLuck" }, { "12Map", "no listener takes ShowQMap" },
			{ "Equip", "no listener takes ShowQEquiped" }, { "ChangeMode", "no listener takes ShowQMode" }, { "Exit", "Ads: showAllAds" }
		};
		for (int i = 0; i < routes.GetLength(0); i++)
		{
			// The log is emptied before each tap so that a line from an earlier button, such as
			// the Tapjoy line that Shop and CoinsAdd share, cannot pass the next check.
			Game.Log.GetStringBuilder().Clear();
			Game.Click(routes[i, 0]);
			Assert.Contains(routes[i, 1], Game.Log.ToString());
		}
		// Exit is expected to show the ads at once and the exit dialog only after about two
		// seconds, so time runs past that before the check.
		Scene.Run(2.1f);
		Assert.True(Game.Logged("Android: OpenExitDialog"));
		Game.Click("Rank");
		Assert.True(Game.Shown("Mode1Rank"));
		Game.Click("Back");
		Assert.False(Game.Shown("Mode1Rank"));
		Game.Click("Setting");
		Assert.True(Game.Shown("CloseBtn"));
	}

	[Fact]
	public void EnemyCountAndDifficultyGoToTheMatch()
	{
		// The saved count and difficulty go in before Load so the count page shows them;
		// difficulty 0 shows as level 1, and after HardLevel2 the stored value is 1, so level n
		// stands for n - 1.
		GameData.saveCompetitiveModeGCount(6);
		GameData.saveCompetitiveModeAI(0f);
		Game.Load(GameState.QMODE, GameMode.CompetitiveMode);
		Game.Click("PlayFC");
		Assert.Equal("6", Game.Text("Count"));
		Assert.True(Game.Shown("HardLevel1Selected"));
		Game.Click("HardLevel2", "AddBtn");
		Assert.Equal("7", Game.Text("Count"));
		Assert.True(Game.Shown("HardLevel2Selected"));
		Assert.False(Game.Shown("HardLevel1Selected"));
		Game.Click("OKBtn");
		Assert.False(Game.Shown("OKBtn"));
		Assert.Equal(7, GameData.competitiveModeGCount);
		Assert.Equal(1f, GameData.competitiveModeAI);
		// The state is set to the map page by hand, because PlayFC on the mode page opens the
		// count page instead of starting the match.
		GameData.gameState = GameState.QMAP;
		Game.Click("PlayFC");
		// The kill counter starts at 0 of the 7 enemies chosen on the count page.
		Assert.Equal("0/7", Game.Text("KillCount"));
	}

	[Fact]
	public void SettingsToggleSoundAndSaveSensitivityOnClose()
	{
		// Saved before Load so the slider starts at 0.5.
		GameData.saveSensitivityValue(0.5f);
		Game.Load(GameState.QMAP, GameMode.CompetitiveMode);
		Game.Click("Setting", "MusicOnBtn");
		Assert.False(GameData.isSound);
		Assert.False(Game.Shown("MusicOnBtn"));
		Scene.Slide("Sensitivity", 0.8f);
		// Moving the slider alone stores nothing; the saved value is still 0.5 until CloseBtn is
		// tapped.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensitivityValue", 0f));
		Game.Click("CloseBtn");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("sensitivityValue", 0f));
		Assert.Equal(GameState.QMAP, GameData.gameState);
		Assert.False(Game.Shown("CloseBtn"));
		// With sound off the page shows MusicOffBtn instead, and tapping it turns sound back on;
		// the reopened slider shows the saved 0.8.
		Game.Click("Setting", "MusicOffBtn");
		Assert.True(GameData.isSound);
		Assert.Equal(0.8f, Scene.Find<UISlider>("Sensitivity").sliderValue);
	}

	[Fact]
	public void LeaderboardShowsScoresAndOpensBoards()
	{
		Game.Load(GameState.QMAP, GameMode.CompetitiveMode);
		// The scores are set after Load and before Rank opens the page, which reads them at that
		// point.
		GameData.scores = new float[] { 10f, 60f, 30f, 40f, 50f };
		Game.Click("Rank");
		// The first two labels and boards are swapped, as QRank's comment says.
		string[] labels = { "score:60", "score:10", "score:30", "score:40", "score:50" };
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(labels[i], Game.Text("Score" + (i + 1)));
		}
		// Mode1Rank sends the first label's 60 to board 2 and Mode2Rank sends 10 to board 1,
		// following the swap, while Mode5Rank sends 50 to board 5; the achievements call gets 60.
		Game.Click("Mode1Rank", "Mode2Rank", "Mode3Rank", "Mode4Rank", "Mode5Rank", "ACHVRank");
		Assert.True(Game.Logged("Android: ShowLeaderboardsRequested 60 2"));
		Assert.True(Game.Logged("Android: ShowLeaderboardsRequested 10 1"));
		Assert.True(Game.Logged("Android: ShowLeaderboardsRequested 50 5"));
		Assert.True(Game.Logged("Android: ShowAchievementsRequested 60"));
	}

	[Fact]
	public void HudShowsTheMatchAndTakesItsButtons()
	{
		// These go in before StartMatch so the HUD's first labels show 30 bullets over 3 clips and
		// X3 medkits (prop 2); the coins show Load's 500, and Load's life of 100 shows as a full
		// slider.
		GameData.gunBullets[GameData.curSelectedMainGun] = 30;
		GameData.saveGunBulletsClip(GameData.curSelectedMainGun, 3);
		GameData.savePropCount(2, 0, 3, true);
		Game.StartMatch(GameMode.CompetitiveMode);
		Assert.Equal(GameState.GAMEPLAY, GameData.gameState);
		Assert.Equal("30/3", Game.Text("GunClip"));
		Assert.Equal("X3", Game.Text("MedicalCount"));
		Assert.Equal("500", Game.Text("CoinsCount"));
		Assert.Equal("1", Game.Text("Rounds"));
		Assert.Equal(1f, Scene.Find<UISlider>("Life").sliderValue);
		Game.Click("ReloadBtn", "JumpBtn");
		Assert.True(Player.bPressedReloadBtn);
		Assert.True(Player.bPressedJumpBtn);
		// In this scene ShootBtn sets the player's bSquat and HideBtn clears it, and ShootBtn
		// stays visible afterwards.
		Game.Click("ShootBtn");
		Assert.True(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().bSquat);
		Game.Click("HideBtn");
		Assert.False(GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().bSquat);
		Assert.True(Game.Shown("ShootBtn"));
	}

	[Fact]
	public void PauseTogglesSoundAndReturnsOrExits()
	{
		Game.StartMatch(GameMode.CompetitiveMode);
		// During a match BackBtn opens the pause page; there BackBtn returns to the match and
		// saves the pause slider's 0.3, and ExitBtn is shown only on the pause page.
		Game.Click("BackBtn");
		Assert.Equal(GameState.QPAUSE, GameData.gameState);
		Game.Click("MusicOnBtn");
		Assert.False(GameData.isSound);
		Game.Click("MusicOffBtn");
		Assert.True(GameData.isSound);
		Scene.Slide("PauseSensitivity", 0.3f);
		Game.Click("BackBtn");
		Assert.Equal(GameState.GAMEPLAY, GameData.gameState);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("sensitivityValue", 0f));
		Assert.False(Game.Shown("ExitBtn"));
		// The second pause leaves through ExitBtn: the HUD is gone, the menu bar is back and the
		// map page is asked for.
		Game.Click("BackBtn", "ExitBtn");
		Assert.False(Game.Shown("GunClip"));
		Assert.True(Game.Shown("Coins"));
		Assert.True(Game.Logged("Messenger: no listener takes ShowQMap"));
	}

	[Fact]
	public void ResultsFollowTheMatch()
	{
		Game.StartMatch(GameMode.CompetitiveMode);
		// The results are set by hand after StartMatch; one frame after ShowGameOver brings up the
		// page with its result sprite, but the figures appear only after about three seconds.
		GameData.scores = new float[5];
		GangsterQModeManager.killedCount = 4;
		GangsterQModeManager.headshots = 2;
		GangsterQModeManager.totalRewardCoins = 15;
		QOver.bWin = true;
		Messenger.Broadcast("ShowGameOver");
		Host.Frame(Scene.FrameTime);
		Assert.Equal(GameState.QGAMEOVER, GameData.gameState);
		Assert.Equal("success", Scene.Find<UISprite>("Result").spriteName);
		Assert.False(Game.Shown("Kills"));
		Scene.Run(3.1f);
		Assert.Equal("4", Game.Text("Kills"));
		Assert.Equal("2", Game.Text("HeadShots"));
		Assert.Equal("15", Game.Text("Reward"));
		// Score:30 is twice the 15 reward, and the coins are 500 + 15 = 515; RankBtn then sends
		// those 30 points to board 1, and CBtn returns to the menu bar.
		Assert.Equal("Score:30", Game.Text("ScoreAll"));
		Assert.Equal(515, GameData.coinCount);
		Assert.False(Game.Shown("GunClip"));
		Game.Click("RankBtn", "CBtn");
		Assert.True(Game.Logged("Android: ShowLeaderboardsRequested 30 1"));
		Assert.False(Game.Shown("Kills"));
		Assert.True(Game.Shown("Coins"));
	}
}
