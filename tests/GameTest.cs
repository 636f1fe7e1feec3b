using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run: an empty scene, no saved data, a new host, the game's statics at rest.
/// </summary>
public abstract class GameTest
{
	protected UIManager manager;

	protected GameTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		HostActivity.current = new HostActivity();
		UIManager.gameState = UIManager.GameState.run;
		UIManager.PreState = 0;
		UIManager.gameModeVal = 0;
		UIManager.gameQuality = 0;
		PlayerManager.playerScoreNum = 0;
		PlayerManager.currentTank = 0;
		NPCManager.currentWaveNum = 0;
		NPCManager.destroyNPCBullet = false;
		NPCManager.WaveTime = 0;
		MM.SimType = "-1";
		Escape.StopEscape = false;
		Spawned.log.Clear();
	}

	/// <summary>Loads the scene and runs the first frame: UIManager's Start opens the main menu.</summary>
	protected void Launch()
	{
		manager = Scene.Load();
		Engine.Frame();
	}

	protected GameObject Open(int menu)
	{
		manager.UpdateMenu(menu);
		Engine.Frame();
		return manager.currentMenu[menu].menu.gameObject;
	}

	protected static GameObject Player(Vector3 position)
	{
		GameObject tank = new GameObject("Player");
		tank.transform.position = position;
		tank.AddComponent<Weapons>();
		tank.AddComponent<PlayerManager>();
		return tank;
	}

	/// <summary>The scene's ObjectBuffer, with an empty prefab for each effect and boss bullet.</summary>
	protected static ObjectBuffer Pool()
	{
		ObjectBuffer buffer = new GameObject("ObjectBuffer").AddComponent<ObjectBuffer>();
		buffer.effect = new GameObject[] { Spawned.Prefab("Effect0"), Spawned.Prefab("Effect1"), Spawned.Prefab("Effect2") };
		buffer.bossBullet = new GameObject[] { Spawned.Prefab("Bullet"), Spawned.Prefab("Guide"), Spawned.Prefab("Missile") };
		return buffer;
	}
}

/// <summary>Logs each activation of a pooled copy as "name (x, y, z)".</summary>
public class Spawned : MonoBehaviour
{
	public static System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();

	public static GameObject Prefab(string name)
	{
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<Spawned>();
		return prefab;
	}

	void OnEnable()
	{
		log.Add(name + " " + transform.position);
	}
}
