/// <summary>
/// One tank's five upgrade levels, saved per tank by UIManager and read by Weapons.
/// </summary>
[System.Serializable]
public class PlayerAttribute
{
	public int weaponsLevel;
	public int ArmorLevel;
	public int moveSpeedLevel;
	public int attackSpeedLevel;
	public int turretSpeedLevel;
}
