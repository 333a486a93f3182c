// Stand-in for the Android side of the game (exit dialog, more-games page, store page, Google Play
// Games leaderboards and achievements, rate prompt): each call is logged with its arguments.
using UnityEngine;

public class U3dCallAndroid
{
	public static void OpenExitDialog()
	{
		Debug.Log("Android: OpenExitDialog");
	}

	public static void ShowMoreGames()
	{
		Debug.Log("Android: ShowMoreGames");
	}

	public static void OpenDownload(string package)
	{
		Debug.Log("Android: OpenDownload " + package);
	}

	public static void ShowLeaderboardsRequested(int score, int board)
	{
		Debug.Log("Android: ShowLeaderboardsRequested " + score + " " + board);
	}

	public static void ShowAchievementsRequested(int score)
	{
		Debug.Log("Android: ShowAchievementsRequested " + score);
	}

	public static void showRateGame()
	{
		Debug.Log("Android: showRateGame");
	}
}
