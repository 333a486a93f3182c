/*
 * Shows a rank page with five saved scores and sends its button presses to Android leaderboard and
 * achievement calls. Start hides the page and registers listeners for the "ShowQRank" and
 * "QRankBtnResponse" messages. When shown, the page broadcasts the prior state on "PushPage"
 * before switching to QRANK.
 */
using UnityEngine;

public class QRank : MonoBehaviour {
	public GameObject qRank;

	public UILabel[] scores;

	// Use this for initialization
	void Start () {
		qRank.SetActive(false);
		Messenger<string>.AddListener("QRankBtnResponse", QRankBtnResponse);
		Messenger<bool>.AddListener("ShowQRank", ShowQRank);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowQRank(bool bShow){
		qRank.SetActive(bShow);
		if (bShow) {
			Messenger<GameState,GameObject>.Broadcast("PushPage",GameData.gameState,qRank);
			GameData.gameState = GameState.QRANK;
			// Label 0 shows scores[1] and label 1 shows scores[0], the same pairing Mode1Rank and
			// Mode2Rank use below.
			scores[0].text = "score:" + GameData.scores[1];
			scores[1].text = "score:" + GameData.scores[0];
			scores[2].text = "score:" + GameData.scores[2];
			scores[3].text = "score:" + GameData.scores[3];
			scores[4].text = "score:" + GameData.scores[4];
		}
	}

	public void QRankBtnResponse(string btnname){
		switch (btnname) {
		case "Mode1Rank":
				// Each mode sends its score cast to int, together with a fixed board number.
				U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[1],2);
			break;
		case "Mode2Rank":
				U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[0],1);
			break;
		case "Mode3Rank":
				U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[2],3);
			break;
		case "Mode4Rank":
				U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[3],4);
			break;
		case "Mode5Rank":
				U3dCallAndroid.ShowLeaderboardsRequested((int)GameData.scores[4],5);
			break;
		case "ACHVRank":
				// Takes the largest of the five scores, e.g. {3,9,4,1,2} gives 9, then truncates
				// it to int.
				float maxScore = GameData.scores[0];
			if(maxScore < GameData.scores[1]){
				maxScore = GameData.scores[1];
			}
			if(maxScore < GameData.scores[2]){
				maxScore = GameData.scores[2];
			}
			if(maxScore < GameData.scores[3]){
				maxScore = GameData.scores[3];
			}
			if(maxScore < GameData.scores[4]){
				maxScore = GameData.scores[4];
			}
				U3dCallAndroid.ShowAchievementsRequested((int)maxScore);
			break;
		}
	}
}
