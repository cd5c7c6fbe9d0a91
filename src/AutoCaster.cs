/*
 * Drives fishing on its own, once per frame: it presses the button on any item-charge or charge
 * popup, picks the stage's first castable point when there is room, then keeps choosing the first
 * bait until that point's bob starts casting. currentCastingPoint is the state that moves it from
 * choosing a point to waiting for the cast.
 */
using UnityEngine;

public class AutoCaster : MonoBehaviour {
    /// <summary>
    /// Selection pauses once the stage counts this many casted points; with 10, a tenth casted
    /// point blocks new selections.
    /// </summary>
    public int maxCasting = 10;

    private Stage stage;
    private FishPoint currentCastingPoint;
    private UI_ItemChargePopup lastItemChargePopup;
    private UI_ChargePopup lastChargePopup;

    void Awake()
    {
        this.stage = this.GetComponent<Stage>();
    }

    void Update()
    {
        if (UI_PopupManager.single != null) {
            var itemPopup = default(UI_ItemChargePopup);
            var topPopupPanelComp = UI_PopupManager.single.GetTopPopup();
            if (topPopupPanelComp != null) {
                itemPopup = topPopupPanelComp.GetComponent<UI_ItemChargePopup>();
            }
            // The repair button is pressed only on the frame the popup first appears on top; the
            // field is cleared once it leaves, so a later popup is handled again.
            if (this.lastItemChargePopup == null) {
                if (itemPopup != null) {
                    itemPopup.OnClicked_RepairButton();
                    this.lastItemChargePopup = itemPopup;
                }
            } else {
                if (itemPopup == null) {
                    this.lastItemChargePopup = null;
                }
            }

            var chargePopup = default(UI_ChargePopup);
            // Read again because the repair click above may have changed the top popup.
            topPopupPanelComp = UI_PopupManager.single.GetTopPopup();
            if (topPopupPanelComp != null) {
                chargePopup = topPopupPanelComp.GetComponent<UI_ChargePopup>();
            }
            if (this.lastChargePopup == null) {
                if (chargePopup != null) {
                    chargePopup.OnChargeOkButton();
                    this.lastChargePopup = chargePopup;
                    // Dropping the pending point sends the next frame back to choosing a point.
                    this.currentCastingPoint = null;
                }
            } else {
                if (chargePopup == null) {
                    this.lastChargePopup = null;
                }
            }
        }

        if (this.currentCastingPoint == null) {
            if (Stage.IsLanding()) {
                return;
            }
            if (UI_PopupManager.sHasPopup()) {
                return;
            }
            if (this.maxCasting <= this.stage.GetCastedPointCount()) {
                return;
            }
            var castingPoint = this.stage.GetFirstCastableFishPoint();
            if (castingPoint != null) {
                castingPoint.OnPointSelect(castingPoint, null);
                this.currentCastingPoint = castingPoint;
                return;
            } else {
                return;
            }
        }
        
        // Reached only with a pending point; the first bait in the selection popup is taken each
        // frame until the bob enters Casting.
        kSingletonReferenceOnly<PlayingUISystem>.Instance.ShowBaitsPopup(true);

        var playingUI = kSingletonReferenceOnly<PlayingUISystem>.Instance;
        if ( playingUI.GetActiveBaitsSelectPopup() )
        {
            var popup = playingUI.GetUIBaitsSelectionPopup();
            var button = popup.GetItemButtonByUIIndex(0);
            if (button != null) {
                var item = button.GetComponent<UI_Item>();
                if (item != null) {
                    playingUI.OnSelectBait(item);
                }
            }
        }

        var fishBob = this.currentCastingPoint.FishBob;
        if (fishBob != null && fishBob.CurrentState == FishBob.eState.Casting) {
            this.currentCastingPoint = null;
        }
    }
}
