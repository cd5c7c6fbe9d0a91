/*
 * Sets the static FishBob.isOpenLandingTipPopup flag when this popup's GameObject is enabled and
 * clears it on disable, logging each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LandingPlayingTipPopup : MonoBehaviour
{

    private void OnEnable()
    {
        FishBob.isOpenLandingTipPopup = true;
        Debug.Log("FishBob.current.isOpenLandingTipPopup="+ FishBob.isOpenLandingTipPopup);
    }

    private void OnDisable()
    {
        // Clearing here resets the shared flag after the popup is hidden.
        FishBob.isOpenLandingTipPopup = false;
        Debug.Log("FishBob.current.isOpenLandingTipPopup=" + FishBob.isOpenLandingTipPopup);
    }

}
