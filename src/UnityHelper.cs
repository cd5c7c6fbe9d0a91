/*
 * Wraps SetActive, activeSelf and Object.Destroy so that a null object or component is skipped
 * rather than dereferenced, and IsActive returns false for null.
 */
using UnityEngine;

/// <summary>
/// Null-safe shortcuts for showing, hiding and destroying objects.
/// </summary>
public static class UnityHelper
{
	public static void SetActive(GameObject go, bool active)
	{
		if (null != go)
		{
			go.SetActive(active);
		}
	}

	public static void SetActive(Component component, bool active)
	{
		if (null != component)
		{
			component.gameObject.SetActive(active);
		}
	}

	public static bool IsActive(GameObject go)
	{
		return null != go && go.activeSelf;
	}

	public static void DestroyObject(GameObject go)
	{
		if (null != go)
		{
			Object.Destroy(go);
		}
	}
}
