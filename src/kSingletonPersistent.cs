using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton kept across scenes. Instance finds the one that woke first, or makes
/// an object holding it; a destroyed instance counts as none (Unity's null).
/// </summary>
public class kSingletonPersistent<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				_instance = go.AddComponent<T>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}

	public static bool HasInstance()
	{
		return _instance != null;
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
			DontDestroyOnLoad(gameObject);
		}
	}
}
