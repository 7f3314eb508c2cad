// Replacement for the object pool library: pooled objects are Instantiate copies kept inactive; Spawn
// places and activates a free one (making more when none is free) and Recycle deactivates it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	static GameObject of(Object obj) { return obj as GameObject ?? ((Component)obj).gameObject; }

	static GameObject make(GameObject prefab)
	{
		GameObject copy = Object.Instantiate(prefab);
		copy.SetActive(false);
		pools[prefab].Add(copy);
		return copy;
	}

	public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Object
	{
		GameObject key = of(prefab);
		if (pools.ContainsKey(key))
			return;
		pools[key] = new List<GameObject>();
		for (int i = 0; i < initialPoolSize; i++)
			make(key);
	}

	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		CreatePool(prefab, 0);
		GameObject obj = pools[prefab.gameObject].Find(o => !o.activeSelf) ?? make(prefab.gameObject);
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj.GetComponent<T>();
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component { return Spawn(prefab, position, Quaternion.identity); }

	public static void Recycle<T>(T obj) where T : Component { obj.gameObject.SetActive(false); }
}

public static class ObjectPoolExtensions
{
	public static void CreatePool<T>(this T prefab) where T : Object { ObjectPool.CreatePool(prefab, 0); }

	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component { return ObjectPool.Spawn(prefab, position, rotation); }

	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component { return ObjectPool.Spawn(prefab, position); }

	public static void Recycle<T>(this T obj) where T : Component { ObjectPool.Recycle(obj); }
}
