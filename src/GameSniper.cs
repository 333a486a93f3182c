using UnityEngine;

/// <summary>
/// On the player: makes its transform known to the HUD.
/// </summary>
public class GameSniper : MonoBehaviour
{
	public static Transform playerController;

	void Awake()
	{
		playerController = transform;
	}
}
