using UnityEngine;

/// <summary>
/// Zombie matches. Kills and rewards are counted by the match.
/// </summary>
public class ZombieQModeManager : MonoBehaviour
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int totalRewardCoins;
	public static int curWave;
	public static int zombiesCount;

	void Start()
	{
		Messenger.AddListener("startGame", startGame);
	}

	public void startGame()
	{
		killedCount = 0;
		headshots = 0;
		totalRewardCoins = 0;
		curWave = 1;
		playTime = Time.time;
		zombiesCount = 10 + 5 * QZombieLevel.curSelectLevel;
	}
}
