using UnityEngine;

/// <summary>
/// The thrown decoy. bHasEgg is true while one is in the scene.
/// </summary>
public class Egg : MonoBehaviour
{
	public static bool bHasEgg;

	void Start()
	{
		bHasEgg = true;
	}

	void OnDestroy()
	{
		bHasEgg = false;
	}
}
