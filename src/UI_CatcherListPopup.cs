/*
 * Builds and refreshes a popup list of catcher rows from the catcher data manager. Create destroys
 * any earlier rows, then instantiates one prefab row for each normal point 1 to 3, then one each
 * for the VIP, Cash_1 and Cash_2 types. It parents every row under the grid root and asks the grid
 * to lay them out again. Refresh rebinds the existing rows to current data without rebuilding
 * them, so it does nothing until Create has filled the list. The description label is shown only
 * to accounts below VIP level 1.
 */
using UnityEngine;
using System.Collections.Generic;


public class UI_CatcherListPopup : MonoBehaviour {
    public string itemPrefabName = string.Empty;
    public UILabel premiumPointDescriptionLabel;
    public UIScrollView scrollView;
    public Transform itemListRootTransform;

    UIGrid itemsGrid;

    /// <summary>
    /// Holds the rows this popup spawned, in the order Create added them; Create destroys and
    /// clears them before rebuilding.
    /// </summary>
    List<UI_CatcherListItem> uiCatcherListItems = new List<UI_CatcherListItem>();

    void Awake()
    {
        Util_NGUI.Label_SetText(this.premiumPointDescriptionLabel, kSingletonPersistent<TableManager>.Instance.GetLanguageString(27529, 1));

        // The grid is looked up only when none is assigned and a root exists; if it stays null,
        // Create skips the reposition.
        if(null == itemsGrid && null != itemListRootTransform) {
            itemsGrid = itemListRootTransform.gameObject.GetComponent<UIGrid>();
        }
    }

    void OnEnable()
    {
        // Checked on every enable, so a change in VIP level takes effect the next time the popup
        // opens.
        var isNoneVip = Global.account.userInfo.VipLevel < 1;

        UnityHelper.SetActive(this.premiumPointDescriptionLabel, isNoneVip);
    }

    public void Refresh() {
        if(null == uiCatcherListItems || uiCatcherListItems.Count == 0) return;

        foreach(var item in uiCatcherListItems) {
            if(null == item) continue;

            // Normal rows are rebound by their point index and the other rows by type, which is
            // the same lookup Create used for each.
            var isNormal = item.catcherType == Delta.Protocol.CatcherInfo.eType.Normal;
            Delta.Protocol.CatcherInfo catcherInfo = null;

            if(isNormal) {
                catcherInfo = kSingletonPersistent<CatcherDataManager>.Instance.GetCatcherInfo(item.normalPointIndex);

            }
            else {
                catcherInfo = kSingletonPersistent<CatcherDataManager>.Instance.GetCatcherInfo(item.catcherType);
            }

            // Non-normal rows get index 0, matching the value Create passed to them.
            item.SetItemByCatcherListPopup(item.catcherType, catcherInfo, isNormal ? item.normalPointIndex : 0);
        }
    }

    public void Create() {
        // Destroying a GameObject only takes effect at the end of the frame, so the old rows can
        // still be in the hierarchy while the new ones are added.
        if (this.uiCatcherListItems != null && this.uiCatcherListItems.Count > 0) {
            for (int i = 0; i < this.uiCatcherListItems.Count; i++) {
                if (this.uiCatcherListItems[i] != null && this.uiCatcherListItems[i].gameObject != null) {
                    GameObject.Destroy(this.uiCatcherListItems[i].gameObject);
                }
            }

            this.uiCatcherListItems.Clear();
        }


        Delta.Protocol.CatcherInfo catcherInfo = null;
        UI_CatcherListItem item;

        //정의된 1,2,3번 항목 
        for(int i = 1; i <= 3; ++i) {
            // Normal points are fetched by index 1, 2, 3 rather than by type, and the result is
            // passed to the row even when it is null.
            catcherInfo = kSingletonPersistent<CatcherDataManager>.Instance.GetCatcherInfo(i);

            item = CreateCatcherListItem();

            if(null != item) {
                item.SetItemByCatcherListPopup(Delta.Protocol.CatcherInfo.eType.Normal, catcherInfo, i);
                this.uiCatcherListItems.Add(item);
            }
        }

        //정의된 기타 항목
        this.Find(Delta.Protocol.CatcherInfo.eType.VIP, out catcherInfo);
        // A row is still created and bound when Find matches nothing; it then receives a null
        // info.
        item = CreateCatcherListItem();

        if(null != item) {
            item.SetItemByCatcherListPopup(Delta.Protocol.CatcherInfo.eType.VIP, catcherInfo, 0);
            this.uiCatcherListItems.Add(item);
        }

        this.Find(Delta.Protocol.CatcherInfo.eType.Cash_1, out catcherInfo);
        item = CreateCatcherListItem();
        if(null != item) {
            item.SetItemByCatcherListPopup(Delta.Protocol.CatcherInfo.eType.Cash_1, catcherInfo, 0);
            this.uiCatcherListItems.Add(item);
        }

        this.Find(Delta.Protocol.CatcherInfo.eType.Cash_2, out catcherInfo);
        item = CreateCatcherListItem();
        if(null != item) {
            item.SetItemByCatcherListPopup(Delta.Protocol.CatcherInfo.eType.Cash_2, catcherInfo, 0);
            this.uiCatcherListItems.Add(item);
        }

        // The new rows all sit at the grid root until the grid lays them out again.
        if(null != itemsGrid) {
            itemsGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Returns the first list entry whose integer type equals the enum value, or null and false
    /// when the list is null, empty or has no match.
    /// </summary>
    bool Find(Delta.Protocol.CatcherInfo.eType catcherType, out Delta.Protocol.CatcherInfo catcherInfo) {
            catcherInfo = null;

            List<Delta.Protocol.CatcherInfo> catcherInfoList = kSingletonPersistent<CatcherDataManager>.Instance.catcherInfoList;

            if(null != catcherInfoList && catcherInfoList.Count > 0) {
                catcherInfo = catcherInfoList.Find(
                    match: (Delta.Protocol.CatcherInfo match) => {
                        return match.type == (int)catcherType;
                    }
                );
            }

            return null != catcherInfo;
    }

    UI_CatcherListItem CreateCatcherListItem() {
        UI_CatcherListItem uiCatcherListItem = null;
            

        // Returns null when the prefab can't be instantiated or has no UI_CatcherListItem
        // component.
        GameObject itemObject = ResourcesManager.Instantiate(this.itemPrefabName);
        if(null != itemObject) {
            uiCatcherListItem = itemObject.GetComponent<UI_CatcherListItem>();
            if(null != uiCatcherListItem) {
                // The reparented row's local scale and position are then reset, so every row
                // starts at the root with unit scale.
                uiCatcherListItem.transform.SetParent(this.itemListRootTransform);
                uiCatcherListItem.transform.localScale = Vector3.one;
                uiCatcherListItem.transform.localPosition = Vector3.zero;
            }
        }

        return uiCatcherListItem;
    }
}
