/*
 * Keeps the wave state in statics. While gameState is run, each frame adds its scaled time to
 * WaveTime, so the Pause state stops the count.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour
{
	public static int currentWaveNum;
	//终极武器清除敌人子弹
	public static bool destroyNPCBullet;
	//本波持续的秒数
	public static float WaveTime;

	void Update()
	{
		if (UIManager.gameState == UIManager.GameState.run)
		{
			WaveTime += Time.deltaTime;
		}
	}
}
