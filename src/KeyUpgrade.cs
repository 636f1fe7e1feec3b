/*
 * Awake stores the most recently awoken KeyUpgrade in a static field, together with its Money
 * objects.
 */
using UnityEngine;

public class KeyUpgrade : MonoBehaviour
{
	public static KeyUpgrade instance;
	//升级价格标签
	public GameObject[] Money;

	void Awake()
	{
		instance = this;
	}
}
