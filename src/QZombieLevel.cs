using UnityEngine;

/// <summary>
/// Zombie level page; here only the chosen level, counted from 1.
/// </summary>
public class QZombieLevel : MonoBehaviour
{
	public static int curSelectLevel = 1;
}
