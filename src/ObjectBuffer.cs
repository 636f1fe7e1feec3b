/*
 * Pools instances by prefab. InstantiateObject reuses an inactive copy of the chosen prefab or
 * creates a new one, and DestroyBufferObject only deactivates the object so a later call can hand
 * it out again. Every static call goes through the most recently awoken ObjectBuffer, so one must
 * have woken first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectBuffer : MonoBehaviour
{
	//按GameManager.IDType分类的预设
	public GameObject[] effect;
	public GameObject[] bossBullet;

	static ObjectBuffer instance;
	Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	void Awake()
	{
		instance = this;
	}

	public static GameObject InstantiateObject(int type, int index, Vector3 position, Quaternion rotation)
	{
		// A type of 0 picks effect and any other value picks bossBullet. An index outside the
		// array throws.
		GameObject prefab = (type == (int)GameManager.IDType.EFFECT ? instance.effect : instance.bossBullet)[index];
		List<GameObject> pool;
		if (!instance.pools.TryGetValue(prefab, out pool))
		{
			pool = new List<GameObject>();
			instance.pools[prefab] = pool;
		}
		// The null check skips pooled copies destroyed elsewhere; those stay in the list but are
		// never returned.
		GameObject obj = pool.Find(o => o != null && !o.activeSelf);
		if (obj == null)
		{
			obj = (GameObject)Instantiate(prefab, position, rotation);
			pool.Add(obj);
		}
		else
		{
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
		}
		return obj;
	}

	public static void DestroyBufferObject(GameObject obj)
	{
		obj.SetActive(false);
	}
}
