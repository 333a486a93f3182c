using UnityEngine;

/// <summary>
/// Elite matches. Kills and rewards are counted by the match.
/// </summary>
public class EliteQModeManager : MonoBehaviour
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int totalRewardCoins;
	public static int curWave;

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
	}
}
