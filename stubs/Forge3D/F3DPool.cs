// Replaces the effect pack's F3DPool script: spawns effect prefabs where they are asked for.
using UnityEngine;

public class F3DPool : MonoBehaviour
{
	public static F3DPool instance;

	void Awake()
	{
		instance = this;
	}

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation, Transform parent)
	{
		Transform spawned = Instantiate(prefab, position, rotation);
		spawned.parent = parent;
		return spawned;
	}

	/// <summary>As Spawn; the shooter becomes the Master of the spawned object's Damage.</summary>
	public Transform SpawnEnemy(Transform prefab, Vector3 position, Quaternion rotation, Transform parent, GameObject shooter)
	{
		Transform spawned = Spawn(prefab, position, rotation, parent);
		Damage damage = spawned.GetComponent<Damage>();
		if (damage != null)
		{
			damage.Master = shooter;
		}
		return spawned;
	}
}
