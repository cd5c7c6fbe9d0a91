using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The lobby scene's root. Its start asks the game server for the player's info and items, fills
/// Global, shows the saved NEW badges and starts the catcher manager.
/// </summary>
public class Lobby : MonoBehaviour
{
	[Serializable]
	public class NewIcon
	{
		public LobbyNewActiveDataManager.eLobbyIconType type;
		public GameObject newMark;
	}

	public static Lobby singletone = null;

	public NewIcon[] newIcons = new NewIcon[0];
	public string catcherListPopupPrefabName = "UI/UI_CatcherListPopup";

	void Awake()
	{
		singletone = this;
	}

	void OnDestroy()
	{
		if (singletone == this)
		{
			singletone = null;
		}
	}

	IEnumerator Start()
	{
		ServerRequest<Delta.Protocol.UserInfoReq, Delta.Protocol.UserInfoRes> userInfo = new ServerRequest<Delta.Protocol.UserInfoReq, Delta.Protocol.UserInfoRes>();
		userInfo.openErrorMsgBoxWhenReqFailed = true;
		yield return userInfo.Send();

		ServerRequest<Delta.Protocol.ItemInfoReq, Delta.Protocol.ItemInfoRes> itemInfo = new ServerRequest<Delta.Protocol.ItemInfoReq, Delta.Protocol.ItemInfoRes>();
		itemInfo.openErrorMsgBoxWhenReqFailed = true;
		yield return itemInfo.Send();

		if (!userInfo.IsSuccess() || !itemInfo.IsSuccess())
		{
			Debug.LogError("Lobby: the player's info could not be read");
			yield break;
		}

		Global.myInventory.SetItems(itemInfo.res.Items);
		Global.account.SetUserInfo(userInfo.res.Info);
		UI_AccountTopInfo.sUpdateMoveToCash(false);

		LobbyNewActiveDataManager newActive = kSingleton<LobbyNewActiveDataManager>.Instance;
		newActive.Init();
		foreach (NewIcon icon in newIcons)
		{
			UnityHelper.SetActive(icon.newMark, newActive.ContainsToLobbyIconType(icon.type));
		}

		kSingletonPersistent<CatcherDataManager>.Instance.Init();
	}

	/// <summary>
	/// Shows or hides the NEW mark of the lobby icon of this type.
	/// </summary>
	public void SetUiLobbyNewIconActiveToType(LobbyNewActiveDataManager.eLobbyIconType type, bool active)
	{
		foreach (NewIcon icon in newIcons)
		{
			if (icon.type == type)
			{
				UnityHelper.SetActive(icon.newMark, active);
			}
		}
	}

	/// <summary>
	/// The catcher button: opens the catcher list popup and builds its rows.
	/// </summary>
	void OnClick_Catcher()
	{
		GameObject popup = UI_PopupManager.single.Open(catcherListPopupPrefabName, false, false);
		if (null != popup)
		{
			popup.GetComponent<UI_CatcherListPopup>().Create();
		}
	}
}
