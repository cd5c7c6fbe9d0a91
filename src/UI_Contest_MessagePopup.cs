/*
 * Shows reward previews in a popup. Clear hides every section, and each Set call reveals only its
 * own section, so a section not set after a Clear stays hidden. SetItem builds the item view under
 * itemSlot on first use and reuses it afterwards, and the three currency setters all go through
 * SetRange.
 */
using UnityEngine;

/// <summary>
/// The contest entry confirmation's reward previews: the first-place item and the ranges (fewest
/// to most entrants) of battle coins, eco points and cash.
/// </summary>
public class UI_Contest_MessagePopup : MonoBehaviour
{
	public Transform itemSlot;
	public UILabel battleCoinLabel;
	public UILabel ecoLabel;
	public UILabel cashLabel;

	[HideInInspector] public bool reparticipate;
	[HideInInspector] public int fee;

	UI_Item item;

	public void Clear()
	{
		UnityHelper.SetActive(itemSlot, false);
		UnityHelper.SetActive(battleCoinLabel, false);
		UnityHelper.SetActive(ecoLabel, false);
		UnityHelper.SetActive(cashLabel, false);
	}

	public void SetItem(uint itemTableIndex, long amount)
	{
		// The view is created once and reused; if ResourcesManager returns no object, the method
		// returns and leaves the slot as it was.
		if (null == item)
		{
			GameObject go = ResourcesManager.Instantiate("UI/UI_Item");
			if (null == go)
			{
				return;
			}
			go.transform.SetParent(itemSlot);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			item = go.GetComponent<UI_Item>();
		}
		UnityHelper.SetActive(itemSlot, true);
		item.SetItem(itemTableIndex, null, (int)amount);
	}

	public void SetBattleCoin(long ordinary, long first)
	{
		SetRange(battleCoinLabel, ordinary, first);
	}

	public void SetEco(long ordinary, long first)
	{
		SetRange(ecoLabel, ordinary, first);
	}

	public void SetCash(long ordinary, long first)
	{
		SetRange(cashLabel, ordinary, first);
	}

	void SetRange(UILabel label, long ordinary, long first)
	{
		UnityHelper.SetActive(label, true);
		// The text is ordinary, then " ~ ", then first, each formatted by
		// UIUtility.ToStringWithComma; the label is shown even when both values are zero.
		Util_NGUI.Label_SetText(label, UIUtility.ToStringWithComma(ordinary) + " ~ " + UIUtility.ToStringWithComma(first));
	}
}
