/*
 * Runs a settings page that keeps a sensitivity slider and a sound toggle in step with GameData.
 * ShowQSetting saves the current game state so CloseBtn can restore it, and closing also saves the
 * sensitivity.
 */
using UnityEngine;

public class QSetting : MonoBehaviour {
	public GameObject qSetting;

	public GameObject musicOff;
	public GameObject musicOn;

	public UISlider sensitivity;

	private GameState preState;

	// Use this for initialization
	void Start () {
		Messenger<string>.AddListener("QSettingBtnResponse", QSettingBtnResponse);
		Messenger<bool>.AddListener("ShowQSetting",ShowQSetting);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowQSetting(bool bBack){
		// A true bBack skips "PushPage", so the page is not pushed a second time.
		if (!bBack) {
			Messenger<GameState,GameObject>.Broadcast("PushPage",GameData.gameState,qSetting);
		}
		sensitivity.sliderValue = GameData.sensitivityValue;
		preState = GameData.gameState;
		GameData.gameState = GameState.QSETTING;
		qSetting.SetActiveRecursively (true);
		if (GameData.isSound) {
			musicOff.SetActiveRecursively(false);
			musicOn.SetActiveRecursively(true);
		}else{
			musicOff.SetActiveRecursively(true);
			musicOn.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Changes only the in-memory value; it is saved only when CloseBtn is pressed.
	/// </summary>
	public void OnSensitivity(){
		GameData.sensitivityValue = sensitivity.sliderValue;
	}

	public void QSettingBtnResponse(string btnname){
		if ("CloseBtn".Equals(btnname)) {
			GameData.gameState = preState;
			qSetting.SetActiveRecursively(false);
			GameData.saveSensitivityValue(GameData.sensitivityValue);
		}else if("MusicOnBtn".Equals(btnname)){
			musicOff.SetActiveRecursively(true);
			musicOn.SetActiveRecursively(false);
			GameData.isSound = false;
		}else if("MusicOffBtn".Equals(btnname)){
			GameData.isSound = true;
			musicOff.SetActiveRecursively(false);
			musicOn.SetActiveRecursively(true);
		}
	}
}
