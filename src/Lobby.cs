using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Table;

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
	public string contestPopupPrefabName = "UI/UI_Contest_SelectPopup";
	public string fishBookPopupPrefabName = "UI/UI_FishBookPopup";
	public string fishBookFishPrefabName = "UI/UI_FishBookFish";
	public string gamePlaySceneName = "GamePlay";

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
		UI_AccountTopInfo.sUpdateMoveToGold(false);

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
	/// The catcher button: clears the catcher NEW badge, opens the catcher list popup and builds its
	/// rows.
	/// </summary>
	void OnClick_Catcher()
	{
		kSingleton<LobbyNewActiveDataManager>.Instance.RemoveLobbyNewActiveData(LobbyNewActiveDataManager.eLobbyIconType.Lobby_Catcher);
		SetUiLobbyNewIconActiveToType(LobbyNewActiveDataManager.eLobbyIconType.Lobby_Catcher, false);
		GameObject popup = UI_PopupManager.single.Open(catcherListPopupPrefabName, false, false);
		if (null != popup)
		{
			popup.GetComponent<UI_CatcherListPopup>().Create();
		}
	}

	/// <summary>
	/// The contest button: opens the contest popup with the open contest's tiers (the first
	/// contest when none is open) and the player's own row of the last contest entered.
	/// </summary>
	void OnClick_Contest()
	{
		GameObject popup = UI_PopupManager.sOpen(contestPopupPrefabName);
		if (null == popup)
		{
			return;
		}

		var contests = kSingletonPersistent<TableManager>.Instance.contest.GetValues();
		delta_T_Contest.Data contest = contests.FirstOrDefault(c => c.ParticipableTodayAndNow()) ?? contests.First();
		foreach (UI_Contest_UserItem own in popup.GetComponentsInChildren<UI_Contest_UserItem>())
		{
			own.SetContestRankInfo(Global.LastContestKey, null, 0, true);
		}
		foreach (UI_Contest_SelectPopupItem item in popup.GetComponentsInChildren<UI_Contest_SelectPopupItem>())
		{
			item.SetContest(contest);
		}
	}

	/// <summary>
	/// The fish book button: opens the fish book on its first page, a tile for each fish.
	/// </summary>
	void OnClick_FishBook()
	{
		GameObject popup = UI_PopupManager.sOpen(fishBookPopupPrefabName);
		if (null == popup)
		{
			return;
		}

		delta_T_FishBook.Data page = kSingletonPersistent<TableManager>.Instance.fishBook.GetValues().First();
		UIGrid grid = popup.GetComponentInChildren<UIGrid>();
		for (int order = 0; order < page.Fishes.Length; ++order)
		{
			GameObject tile = ResourcesManager.Instantiate(fishBookFishPrefabName);
			tile.transform.SetParent(grid.transform);
			tile.transform.localScale = Vector3.one;
			tile.transform.localPosition = Vector3.zero;
			tile.GetComponent<UI_FishBookFish>().SetFishData(page.Idx, order, page.Grades[order], page.Fishes[order]);
		}
		grid.repositionNow = true;
	}

	/// <summary>
	/// Leaves the lobby for the play scene, which opens this stage.
	/// </summary>
	public void Goto_GamePlay(int stageIndex)
	{
		Global.playStageIndex = stageIndex;
		SceneManager.LoadScene(gamePlaySceneName);
	}
}
