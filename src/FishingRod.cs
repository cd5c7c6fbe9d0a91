using UnityEngine;

/// <summary>
/// The rod in play; its warning effect shows when the fish is close to breaking loose.
/// </summary>
public class FishingRod : MonoBehaviour
{
	public static FishingRod current = null;

	public GameObject landingForceMaxEffect;

	void Awake()
	{
		current = this;
	}

	void OnDestroy()
	{
		if (current == this)
		{
			current = null;
		}
	}

	public void PlayLandingForceMaxEffect()
	{
		UnityHelper.SetActive(landingForceMaxEffect, true);
	}

	public void StopLandingForceMaxEffect()
	{
		UnityHelper.SetActive(landingForceMaxEffect, false);
	}
}
