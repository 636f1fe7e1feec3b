/// <summary>
/// Chooses between ObjectBuffer's two prefab arrays: EFFECT is 0 and selects effect.
/// </summary>
public class GameManager
{
	public enum IDType
	{
		EFFECT,
		BOSSBULLET
	}
}
