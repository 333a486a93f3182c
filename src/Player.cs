using UnityEngine;

/// <summary>
/// On the object tagged "Player": the HUD's presses and the player's life and stance.
/// </summary>
public class Player : MonoBehaviour
{
	/// <summary>
	/// Reload and jump presses are taken by the gun and movement code.
	/// </summary>
	public static bool bPressedReloadBtn;
	public static bool bPressedJumpBtn;
	public static bool bPressedSightBtn;
	public static bool bSight;
	public static bool bGameOver;
	public static int lifeValue = 100;

	public bool bSquat;
	public GameObject gunObject;

	void Start()
	{
		Messenger<int>.AddListener("switchWeapon", switchWeapon);
	}

	void Update()
	{
		if (bPressedSightBtn)
		{
			bPressedSightBtn = false;
			bSight = !bSight;
		}
	}

	public void switchWeapon(int gun)
	{
		GameData.curSelectedGun = gun;
	}

	public void DoHide()
	{
		bSquat = true;
	}

	public void DoNoHide()
	{
		bSquat = false;
	}
}
