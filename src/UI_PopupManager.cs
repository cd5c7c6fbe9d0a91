using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the open popups as a stack under this object; the last opened is on top.
/// </summary>
public class UI_PopupManager : MonoBehaviour
{
	public static UI_PopupManager single;

	public string messagePopupPrefabName = "UI/UI_MessagePopup";
	public GameObject loadingCircle;

	List<GameObject> popups = new List<GameObject>();

	void Awake()
	{
		single = this;
	}

	void OnDestroy()
	{
		if (single == this)
		{
			single = null;
		}
	}

	/// <summary>
	/// Opens a popup from its prefab. closeOthers closes the open popups first; hideUnder hides the
	/// popup below until this one closes.
	/// </summary>
	public GameObject Open(string prefabName, bool closeOthers, bool hideUnder)
	{
		while (closeOthers && popups.Count > 0)
		{
			Close();
		}

		GameObject popup = ResourcesManager.Instantiate(prefabName);
		if (null == popup)
		{
			return null;
		}

		if (hideUnder && popups.Count > 0)
		{
			UnityHelper.SetActive(popups[popups.Count - 1], false);
		}
		popup.transform.SetParent(transform);
		popup.transform.localScale = Vector3.one;
		popup.transform.localPosition = Vector3.zero;
		popups.Add(popup);
		return popup;
	}

	/// <summary>
	/// Closes the top popup and shows the one below again.
	/// </summary>
	public void Close()
	{
		if (popups.Count == 0)
		{
			return;
		}

		GameObject top = popups[popups.Count - 1];
		popups.RemoveAt(popups.Count - 1);
		UnityHelper.DestroyObject(top);
		if (popups.Count > 0)
		{
			UnityHelper.SetActive(popups[popups.Count - 1], true);
		}
	}

	public static bool sIsTopPopup<T>() where T : Component
	{
		return null != single && single.popups.Count > 0 && null != single.popups[single.popups.Count - 1].GetComponent<T>();
	}

	public static void sClose()
	{
		if (null != single)
		{
			single.Close();
		}
	}

	/// <summary>
	/// A message popup with the two language texts and an OK button that closes it.
	/// </summary>
	public static UI_MessagePopup sOpenMessagePopup(int titleId, int messageId)
	{
		if (null == single)
		{
			return null;
		}

		GameObject popup = single.Open(single.messagePopupPrefabName, false, false);
		UI_MessagePopup messagePopup = (null != popup) ? popup.GetComponent<UI_MessagePopup>() : null;
		if (null != messagePopup)
		{
			TableManager tables = kSingletonPersistent<TableManager>.Instance;
			messagePopup.Set(tables.GetLanguageString(titleId), tables.GetLanguageString(messageId));
		}
		return messagePopup;
	}

	public static GameObject sOpen(string prefabName)
	{
		return (null != single) ? single.Open(prefabName, false, false) : null;
	}

	/// <summary>
	/// The message popup with its title; this game's message popup always shows its title.
	/// </summary>
	public static UI_MessagePopup sOpenMessagePopupInTitle(int titleId, int messageId)
	{
		return sOpenMessagePopup(titleId, messageId);
	}

	/// <summary>
	/// Opens a message popup made from the given prefab, to be set by the caller.
	/// </summary>
	public static UI_MessagePopup sCreateMessagePopup(string prefabName)
	{
		GameObject popup = sOpen(prefabName);
		return (null != popup) ? popup.GetComponent<UI_MessagePopup>() : null;
	}

	/// <summary>
	/// Tells the player how much gold is missing and where to get it.
	/// </summary>
	public static UI_MessagePopup sCreateCashToGoldPopup(int needGold)
	{
		UI_MessagePopup popup = (null != single) ? sCreateMessagePopup(single.messagePopupPrefabName) : null;
		if (null != popup)
		{
			TableManager tables = kSingletonPersistent<TableManager>.Instance;
			popup.Set(tables.GetLanguageString(29720), tables.GetLanguageString(29721, UIUtility.ToStringWithComma(needGold - Global.account.userInfo.Gold)));
		}
		return popup;
	}

	public static UI_MessagePopup sCreateChargeStaminaContinue()
	{
		return sOpenMessagePopup(10016, 29722);
	}

	public static void sStartLoadingCircle()
	{
		if (null != single)
		{
			UnityHelper.SetActive(single.loadingCircle, true);
		}
	}

	public static void sStopLoadingCircle()
	{
		if (null != single)
		{
			UnityHelper.SetActive(single.loadingCircle, false);
		}
	}
}
