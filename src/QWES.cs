using UnityEngine;

/// <summary>
/// Weapons page; here only its gun lists, which the HUD reads.
/// </summary>
public class QWES : MonoBehaviour
{
	public static int[] wpSniperIndex = { (int)GUNS.as50g, (int)GUNS.blt_hero, (int)GUNS.blt_normal, (int)GUNS.trg42_gold };

	/// <summary>
	/// Every gun but the pistol, the knives, BOMB and NULL.
	/// </summary>
	public static int[] mainGunIndex =
	{
		(int)GUNS.ak47_gold, (int)GUNS.ak47_normal, (int)GUNS.ak47_red, (int)GUNS.ak47_hero, (int)GUNS.as50g,
		(int)GUNS.blt_hero, (int)GUNS.blt_normal, (int)GUNS.hk23, (int)GUNS.hk23_gold, (int)GUNS.m4_gold,
		(int)GUNS.m249, (int)GUNS.m249_gold, (int)GUNS.mg3_gold, (int)GUNS.qbarrel, (int)GUNS.sfgun,
		(int)GUNS.spas12ex2, (int)GUNS.trg42_gold
	};
}
