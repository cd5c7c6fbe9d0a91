using UnityEngine;

/// <summary>
/// The hooked fish's length label.
/// </summary>
public class FishSize : MonoBehaviour
{
	public UILabel lengthLabel;

	/// <summary>
	/// Shows the length in centimetres over the fish.
	/// </summary>
	public void SetFishLength(float length, Transform fish)
	{
		Util_NGUI.Label_SetText(lengthLabel, string.Format("{0:F2}cm", length));
		transform.position = fish.position;
	}
}
