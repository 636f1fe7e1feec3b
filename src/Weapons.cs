/*
 * Turns the current tank's upgrade levels into stats. Each stat is recomputed only when its Change
 * method is called, so a level change needs a call before it has any effect.
 */
using UnityEngine;

public class Weapons : MonoBehaviour
{
	public float damage;
	public float armor;
	//两次射击之间的秒数
	public float fireInterval;

	PlayerAttribute Attribute
	{
		get { return PlayerManager.playerAttribute[PlayerManager.currentTank]; }
	}

	public void WeaponsChange()
	{
		// For example, weapon level 3 gives 100 + 60 = 160.
		damage = 100 + Attribute.weaponsLevel * 20;
	}

	public void ArmorsChange()
	{
		armor = 100 + Attribute.ArmorLevel * 20;
	}

	public void AttackSpeedChange()
	{
		// For example, attack-speed level 5 gives 0.5 - 0.15 = 0.35 seconds between shots.
		fireInterval = 0.5f - Attribute.attackSpeedLevel * 0.03f;
	}
}
