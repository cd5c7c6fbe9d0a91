using UnityEngine;

public static class Probability
{
	/// <summary>
	/// True with a chance of rate in max: always from max up, never from 0 down.
	/// </summary>
	public static bool JustTime(int rate, int max)
	{
		return Random.Range(0, max) < rate;
	}
}
