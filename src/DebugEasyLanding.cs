using UnityEngine;

/// <summary>
/// The developers' landing overlay: the fish, its charge speed and stress, and the rod's speed.
/// </summary>
public class DebugEasyLanding : MonoBehaviour
{
	public UILabel fishInfoLabel;
	public UILabel fishChargeSpeedLabel;
	public UILabel rodSpeedLabel;
	public UILabel fishStressLabel;

	public void SetFishInfoText(string text)
	{
		Util_NGUI.Label_SetText(fishInfoLabel, text);
	}

	public void SetFishChargeSpeedText(string text)
	{
		Util_NGUI.Label_SetText(fishChargeSpeedLabel, text);
	}

	public void SetRodSpeedText(string text)
	{
		Util_NGUI.Label_SetText(rodSpeedLabel, text);
	}

	public void SetFishStressText(string text)
	{
		Util_NGUI.Label_SetText(fishStressLabel, text);
	}
}
