using UnityEngine;

/// <summary>
/// Loads assets and makes objects from prefabs by their path under Resources. Everything the game
/// ships comes from Resources, so Instantiate and InstantiateFromResources do the same.
/// </summary>
public static class ResourcesManager
{
	public static Object Load(string name)
	{
		return Resources.Load(name);
	}

	public static T Load<T>(string name) where T : Object
	{
		return Resources.Load<T>(name);
	}

	public static GameObject Instantiate(string name)
	{
		return InstantiateFromResources(name);
	}

	/// <summary>
	/// A new object from the prefab, or null (with an error logged) when there is none.
	/// </summary>
	public static GameObject InstantiateFromResources(string name)
	{
		GameObject prefab = Resources.Load<GameObject>(name);
		if (null == prefab)
		{
			Debug.LogError("No prefab " + name);
			return null;
		}
		return Object.Instantiate(prefab);
	}
}
