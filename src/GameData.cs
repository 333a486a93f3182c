using UnityEngine;

/// <summary>
/// Shared state and saved progress. Each saveX sets its field and writes it to PlayerPrefs; those
/// fields are read back from PlayerPrefs when the class is first used.
/// </summary>
public class GameData
{
	public static GameState gameState;
	public static GameMode curMode;
	public static bool isSound = true;
	public static bool bRadar = true;

	/// <summary>
	/// Counts from 1.
	/// </summary>
	public static int curMap = 1;

	/// <summary>
	/// This match's shots and hits.
	/// </summary>
	public static int shootCount;
	public static int shoothited;

	public static float fovmin = 23f;
	public static float fovmax = 60f;
	public static float fov = fovmax;

	public static float sensitivityValue = PlayerPrefs.GetFloat("sensitivityValue", 0.5f);
	public static int coinCount = PlayerPrefs.GetInt("coinCount", 500);
	public static int rateCount = PlayerPrefs.GetInt("rateCount", 0);
	public static int showYdCount = PlayerPrefs.GetInt("showYdCount", 0);
	public static int terroristsCount = 6;
	public static float terroristsIntelligent = PlayerPrefs.GetFloat("terroristsIntelligent", 0f);

	public static float competitiveModeAI = PlayerPrefs.GetFloat("competitiveModeAI", 0f);
	public static float sniperModeAI = PlayerPrefs.GetFloat("sniperModeAI", 0f);
	public static float knifeModeAI = PlayerPrefs.GetFloat("knifeModeAI", 0f);
	public static int competitiveModeGCount = PlayerPrefs.GetInt("competitiveModeGCount", 6);
	public static int sniperModeGCount = PlayerPrefs.GetInt("sniperModeGCount", 6);
	public static int knifeModeGCount = PlayerPrefs.GetInt("knifeModeGCount", 6);

	/// <summary>
	/// A slot per mode: competitive 0, zombie 1, elite 2, sniper 3, knife 4.
	/// </summary>
	public static float[] scores = new float[5];

	/// <summary>
	/// The highest open zombie level of each map, indexed by curMap - 1.
	/// </summary>
	public static int[] mapLv = new int[3];

	/// <summary>
	/// Per map: width, height, (unused), vertical offset of the minimap.
	/// </summary>
	public static int[,] mapWH = { { 200, 200, 0, 0 }, { 300, 200, 0, 20 }, { 400, 300, 0, -30 } };

	/// <summary>
	/// Indexes into GUNS; 20 (GUNS.BOMB) is the grenade slot.
	/// </summary>
	public static int curSelectedMainGun = (int)GUNS.ak47_normal;
	public static int curSelectedSubGun = (int)GUNS.anaconda;
	public static int curSelectedGun = curSelectedMainGun;

	/// <summary>
	/// Rounds in the magazine, spare clips and the price of five clips, per gun.
	/// </summary>
	public static int[] gunBullets = new int[(int)GUNS.NULL];
	public static int[] gunsBulletsClip = new int[(int)GUNS.NULL];
	public static int[] gunsBulletsPrice = new int[(int)GUNS.NULL];

	/// <summary>
	/// The kind in use of: 0 gloves, 1 armor, 2 medkit, 3 grenade, 4 decoy.
	/// </summary>
	public static int[] curSelectedProps = new int[5];

	/// <summary>
	/// The life of a new pair of gloves or suit of armor: the matches it lasts.
	/// </summary>
	public static int propMaxLife = 5;

	/// <summary>
	/// Row 0 count, 1 price, 3 life, a column per kind.
	/// </summary>
	public static int[,] GlovesCP = { { 1, 0, 0 }, { 50, 80, 120 }, { 0, 0, 0 }, { propMaxLife, propMaxLife, propMaxLife } };
	public static int[,] ArmorCP = { { 1, 0, 0 }, { 60, 90, 130 }, { 0, 0, 0 }, { propMaxLife, propMaxLife, propMaxLife } };

	/// <summary>
	/// Row 0 count, 1 price.
	/// </summary>
	public static int[,] MedicalCP = { { 3 }, { 20 } };
	public static int[,] DecoyCP = { { 2 }, { 30 } };
	public static int[,] GrenadeCP = { { 3, 0, 0 }, { 20, 30, 40 } };

	static GameData()
	{
		for (int i = 0; i < scores.Length; i++)
		{
			scores[i] = PlayerPrefs.GetFloat("scores" + i, 0f);
		}
		for (int i = 0; i < mapLv.Length; i++)
		{
			mapLv[i] = PlayerPrefs.GetInt("mapLv" + i, 1);
		}
		for (int i = 0; i < gunBullets.Length; i++)
		{
			gunBullets[i] = PlayerPrefs.GetInt("gunBullets" + i, 30);
			gunsBulletsClip[i] = PlayerPrefs.GetInt("gunsBulletsClip" + i, 3);
			gunsBulletsPrice[i] = 40;
		}
		for (int type = 0; type < 5; type++)
		{
			int[,] cp = Props(type);
			for (int i = 0; i < cp.GetLength(1); i++)
			{
				cp[0, i] = PlayerPrefs.GetInt("propCount" + type + "_" + i, cp[0, i]);
				if (type < 2)
				{
					cp[3, i] = PlayerPrefs.GetInt("propLife" + type + "_" + i, cp[3, i]);
				}
			}
		}
	}

	static int[,] Props(int type)
	{
		return new int[][,] { GlovesCP, ArmorCP, MedicalCP, GrenadeCP, DecoyCP }[type];
	}

	public static void saveSensitivityValue(float value)
	{
		sensitivityValue = value;
		PlayerPrefs.SetFloat("sensitivityValue", value);
	}

	public static void saveCoinCount(int count)
	{
		coinCount = count;
		PlayerPrefs.SetInt("coinCount", count);
	}

	public static void saveRateCount(int count)
	{
		rateCount = count;
		PlayerPrefs.SetInt("rateCount", count);
	}

	public static void saveShowYdCount(int count)
	{
		showYdCount = count;
		PlayerPrefs.SetInt("showYdCount", count);
	}

	public static void saveTerroristsIntelligent(float level)
	{
		terroristsIntelligent = level;
		PlayerPrefs.SetFloat("terroristsIntelligent", level);
	}

	public static void saveCompetitiveModeAI(float level)
	{
		competitiveModeAI = level;
		PlayerPrefs.SetFloat("competitiveModeAI", level);
	}

	public static void saveSniperModeAI(float level)
	{
		sniperModeAI = level;
		PlayerPrefs.SetFloat("sniperModeAI", level);
	}

	public static void saveKnifeModeAI(float level)
	{
		knifeModeAI = level;
		PlayerPrefs.SetFloat("knifeModeAI", level);
	}

	public static void saveCompetitiveModeGCount(int count)
	{
		competitiveModeGCount = count;
		PlayerPrefs.SetInt("competitiveModeGCount", count);
	}

	public static void saveSniperModeGCount(int count)
	{
		sniperModeGCount = count;
		PlayerPrefs.SetInt("sniperModeGCount", count);
	}

	public static void saveKnifeModeGCount(int count)
	{
		knifeModeGCount = count;
		PlayerPrefs.SetInt("knifeModeGCount", count);
	}

	public static void addScores(int slot, float points)
	{
		scores[slot] += points;
		PlayerPrefs.SetFloat("scores" + slot, scores[slot]);
	}

	public static void saveMapLevel(int mapIndex, int level)
	{
		mapLv[mapIndex] = level;
		PlayerPrefs.SetInt("mapLv" + mapIndex, level);
	}

	/// <summary>
	/// Stars won on a level of a map (curMap, from 1); 0 for a level never won.
	/// </summary>
	public static int getMapRank(int map, int level)
	{
		return PlayerPrefs.GetInt("mapRank" + map + "_" + level, 0);
	}

	public static void saveMapRank(int map, int level, int stars)
	{
		PlayerPrefs.SetInt("mapRank" + map + "_" + level, stars);
	}

	public static void saveGunBullets()
	{
		for (int i = 0; i < gunBullets.Length; i++)
		{
			PlayerPrefs.SetInt("gunBullets" + i, gunBullets[i]);
		}
	}

	public static void saveGunBulletsClip(int gun, int clips)
	{
		gunsBulletsClip[gun] = clips;
		PlayerPrefs.SetInt("gunsBulletsClip" + gun, clips);
	}

	/// <summary>
	/// Sets and stores the count (row 0) of a prop; bSave writes PlayerPrefs out at once.
	/// </summary>
	public static void savePropCount(int type, int index, int count, bool bSave)
	{
		Props(type)[0, index] = count;
		PlayerPrefs.SetInt("propCount" + type + "_" + index, count);
		if (bSave)
		{
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Sets and stores the life (row 3) of gloves (type 0) or armor (type 1).
	/// </summary>
	public static void savePropLife(int type, int index, int life)
	{
		Props(type)[3, index] = life;
		PlayerPrefs.SetInt("propLife" + type + "_" + index, life);
	}

	/// <summary>
	/// Takes the price off the saved coins and returns amount; with too few coins returns 0 and
	/// changes nothing.
	/// </summary>
	public static int Buy(int amount, int price)
	{
		if (coinCount < price)
		{
			return 0;
		}
		saveCoinCount(coinCount - price);
		return amount;
	}

	/// <summary>
	/// Destroys what a match leaves in the scene: the thrown decoys.
	/// </summary>
	public static void ClearAll()
	{
		DestroyTagged("Egg");
	}

	public static void ClearEffect()
	{
		DestroyTagged("Effect");
	}

	static void DestroyTagged(string tag)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
		{
			Object.Destroy(go);
		}
	}
}
