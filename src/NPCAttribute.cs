/// <summary>
/// Boss health values in a static array of six, rising by 1000 per entry.
/// </summary>
public class NPCAttribute
{
	//每五波一个boss血量
	public static float[] BossBlood01 = new float[] { 1000, 2000, 3000, 4000, 5000, 6000 };
}
