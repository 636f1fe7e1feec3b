/*
 * Holds score, gold, the current tank and per-tank upgrade levels in statics that UIManager saves
 * and Weapons reads. Awake records the most recently awoken player's Transform and Weapons
 * component.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	public static int playerScoreNum;
	public static int playerGoldNum;
	/// <summary>
	/// Weapons uses this to index playerAttribute, which has three entries, so it must stay between
	/// 0 and 2.
	/// </summary>
	public static int currentTank;
	public static Transform playerTransform;
	public static Weapons WeaponsScript;
	//每辆坦克的升级等级
	public static PlayerAttribute[] playerAttribute = new PlayerAttribute[] { new PlayerAttribute(), new PlayerAttribute(), new PlayerAttribute() };

	void Awake()
	{
		playerTransform = transform;
		WeaponsScript = GetComponent<Weapons>();
	}

	public static void AddScore(int num)
	{
		playerScoreNum += num;
	}

	public static void AddGold(int num)
	{
		playerGoldNum += num;
	}
}
