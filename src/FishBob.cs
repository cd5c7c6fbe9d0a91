using UnityEngine;

/// <summary>
/// The bob. While the landing tip popup is open, isOpenLandingTipPopup is true.
/// </summary>
public class FishBob : MonoBehaviour
{
	public static bool isOpenLandingTipPopup = false;
}
