using UnityEngine;

/// <summary>
/// The play scene's main system; the fish's HP marker sits this high over the water.
/// </summary>
public class PlayingMainSystem : MonoBehaviour
{
	public static PlayingMainSystem Instance { get; private set; }

	public float hpTargetOffsetHeightOnWaterSuface = 1.0f;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
