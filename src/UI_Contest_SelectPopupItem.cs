/*
 * Fills one contest entry-tier button and runs the entry flow behind it. SetContest checks whether
 * the stored contest key matches today, this contest and this tier. It then shows either the level
 * range, fish icon and fee, or a participating label. A click checks time, level and gold, then
 * opens a Yes/No popup with the fee and rewards. Confirming starts cParticipate, which enters the
 * contest on the server, stores the returned key and starts the stage. The stage-start callback
 * then updates gold and moves the lobby into play.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Table;

public class UI_Contest_SelectPopupItem : MonoBehaviour
{
	[SerializeField]
	private UIButton		mButton;
	[SerializeField]
	private UILabel			mLevelLabel;
	[SerializeField]
	private UITexture		mFishTexture;
	[SerializeField]
	private UILabel			mParticipatingLabel;
	[SerializeField]
	private GameObject		mFeeContainer;
	[SerializeField]
	private UILabel			mFeeLabel;

	/// <summary>
	/// Tier number set in the inspector; SetContest reads 1 to 4, and cParticipate sends it to the
	/// server as ClassOfLevel.
	/// </summary>
	[SerializeField]
	private int				mEntryLevel;

	private delta_T_Contest.Data	mContest = null;
	/// <summary>
	/// True when the stored key shows this tier was already entered today; it turns the item into
	/// re-entry mode, which skips the level and gold checks.
	/// </summary>
	private bool					mParticipated = false;

	private void Awake()
	{
		mButton.onClick.Add(new EventDelegate(OnParticipateButtonClick));
	}

	public void SetContest(delta_T_Contest.Data contest)
	{
		mContest = contest;

		mParticipated = false;
		if (contest != null)
		{
			// Participation counts only if every field matches: the key's calendar date equals
			// today, its contest index equals contest.Idx and its tier equals mEntryLevel.
			if (Global.LastContestKey != null)
			{
				if (Global.LastContestKey.Year == System.DateTime.Today.Year)
				{
					if (Global.LastContestKey.Month == System.DateTime.Today.Month)
					{
						if (Global.LastContestKey.Day == System.DateTime.Today.Day)
						{
							if (Global.LastContestKey.tiIndex == contest.Idx)
							{
								if (Global.LastContestKey.ClassOfLevel == mEntryLevel)
								{
									mParticipated = true;
								}
							}
						}
					}
				}
			}

			if (!mParticipated)
			{
				string level_str = string.Empty;
				int from_level = 0;
				int to_level = 0;
				// A tier spans from its own entry level to one below the next tier's, and tier 4
				// has no upper bound. With EntryLevel2 = 10 and EntryLevel3 = 20, tier 2 gives
				// from 10, to 19 and the label "Lv 10 ~ Lv 19". A tier outside 1 to 4 leaves the
				// label empty.
				switch (mEntryLevel)
				{
				case 1:	from_level = contest.EntryLevel1;	to_level = contest.EntryLevel2 - 1; break;
				case 2:	from_level = contest.EntryLevel2;	to_level = contest.EntryLevel3 - 1; break;
				case 3:	from_level = contest.EntryLevel3;	to_level = contest.EntryLevel4 - 1; break;
				case 4:	from_level = contest.EntryLevel4;	break;
				}
				if (from_level > 0)
				{
					level_str = string.Format("Lv {0} ~", from_level);
				}
				if (to_level > 0)
				{
					level_str = string.Format("{0} Lv {1}", level_str, to_level);
				}
				if (mLevelLabel)
				{
					mLevelLabel.text = level_str;
				}

				if (mFishTexture)
				{
					mFishTexture.mainTexture = ResourcesManager.Load<Texture2D>("Icon/Contest_Carp_" + mContest.FishType1);
				}
				if (mFeeLabel)
				{
					mFeeLabel.text = UIUtility.ToStringWithComma(mContest.GetEntryFee(mEntryLevel));
				}
			}

			// The fee and the participating label are shown exclusively of each other.
			if (mFeeContainer)
				mFeeContainer.SetActive(!mParticipated);

			if (mParticipatingLabel)
				mParticipatingLabel.gameObject.SetActive(mParticipated);
		}
		// An already-entered item opens the re-entry confirmation at once, without waiting for a
		// click; a null contest never gets here because mParticipated stays false.
		if (mParticipated)
		{
			OnParticipateButtonClick();
		}
	}

	/// <summary>
	/// The checks run in order and the first failure shows its message and returns: the time
	/// window, then level and gold, both skipped on re-entry. Only when all pass is the
	/// confirmation built.
	/// </summary>
	private void OnParticipateButtonClick()
	{
		if (mContest == null)
			return;

		if (!mContest.ParticipableTodayAndNow())
		{
			UI_PopupManager.sOpenMessagePopupInTitle(10016, 799);
			return;
		}

		if (!mContest.IsParticipableLevel(mEntryLevel, Global.account.userInfo.Level) && !mParticipated)
		{
			UI_PopupManager.sOpenMessagePopupInTitle(10016, 800);
			return;
		}

		int total_fee = mContest.GetEntryFee(mEntryLevel);
		if (!mParticipated && Global.account.userInfo.Gold < total_fee)
		{
			UI_PopupManager.sCreateCashToGoldPopup(total_fee);
			return;
		}

		UI_MessagePopup messagePopup = UI_PopupManager.sCreateMessagePopup("UI/UI_Contest_MessagePopup");
		if (messagePopup)
		{
			string str_title;
			string str_message;

			if (mParticipated)
			{
				str_title = kSingletonPersistent<TableManager>.Instance.GetLanguageString(29802, UIUtility.ToStringWithComma(total_fee));
				str_message = kSingletonPersistent<TableManager>.Instance.GetLanguageString(29803);
			}
			else
			{
				str_title = kSingletonPersistent<TableManager>.Instance.GetLanguageString(29713, UIUtility.ToStringWithComma(total_fee));
				str_message = kSingletonPersistent<TableManager>.Instance.GetLanguageString(29706);
			}
			string title = mContest.GetTitleString(mEntryLevel);
			// The Yes and No handlers are named by string with this gameObject as their target, so
			// renaming OnParticipateConfirm or OnParticipateCancel must be matched here.
			messagePopup.Set_YesNo(title, str_title, gameObject, "OnParticipateConfirm", "OnParticipateCancel", null, str_message);

			UI_Contest_MessagePopup contest_msg_popup = messagePopup.GetComponent<UI_Contest_MessagePopup>();
			if (contest_msg_popup)
			{
				contest_msg_popup.Clear();

				contest_msg_popup.reparticipate = mParticipated;
				contest_msg_popup.fee = total_fee;

				// 대회 보상
				GoodsChunk goodsOrdinary	= GlobalFunction.GetContestReward((int)mContest.Idx, mEntryLevel, 1, 1);
				GoodsChunk goodsFirst		= GlobalFunction.GetContestReward((int)mContest.Idx, mEntryLevel, 1, 1000);

				if (goodsFirst != null && goodsOrdinary != null)
				{
					// 아이템
					{
						// Only the first-place set's item is shown; the ordinary set is not
						// searched for an item.
						GoodsChunkItem item_first = goodsFirst.goods.Find(match => match.type == Delta.Protocol.eMailType.Item);
						if (item_first != null)
						{
							contest_msg_popup.SetItem(item_first.itemTableIndex.Value, item_first.amount);
						}
					}

					// 배틀코인
					{
						GoodsChunkItem coin_first		= goodsFirst.goods.Find(match => match.type == Delta.Protocol.eMailType.BattleCoin);
						GoodsChunkItem coin_ordinary	= goodsOrdinary.goods.Find(match => match.type == Delta.Protocol.eMailType.BattleCoin);
						// A coin, eco or cash pair is shown only when both reward sets contain
						// that type.
						if (coin_first != null && coin_ordinary != null)
						{
							contest_msg_popup.SetBattleCoin(coin_ordinary.amount, coin_first.amount);
						}
					}

					// 친환경포인트
					{
						GoodsChunkItem point_first		= goodsFirst.goods.Find(match => match.type == Delta.Protocol.eMailType.EcoPoint);
						GoodsChunkItem point_ordinary	= goodsOrdinary.goods.Find(match => match.type == Delta.Protocol.eMailType.EcoPoint);
						if (point_first != null && point_ordinary != null)
						{
							contest_msg_popup.SetEco(point_ordinary.amount, point_first.amount);
						}
					}

					// 캐시
					{
						GoodsChunkItem cash_first		= goodsFirst.goods.Find(match => match.type == Delta.Protocol.eMailType.Cash);
						GoodsChunkItem cash_ordinary	= goodsOrdinary.goods.Find(match => match.type == Delta.Protocol.eMailType.Cash);
						if (cash_first != null && cash_ordinary != null)
						{
							contest_msg_popup.SetCash(cash_ordinary.amount, cash_first.amount);
						}
					}
				}
			}
		}
	}

	private void OnParticipateConfirm()
	{
		if (mContest != null)
			StartCoroutine(cParticipate());

		UI_PopupManager.sClose();
	}

	private IEnumerator cParticipate()
	{
		if (mContest != null)
		{
			if (Application.isMobilePlatform)
			{
				// Stamina is checked only on mobile; negative stamina opens the charge popup and
				// stops before any server request.
				if (Global.account.userInfo.Stamina < 0)
				{
					UI_PopupManager.sCreateChargeStaminaContinue();
					yield break;
				}
			}
			
			// The bag is sorted before the equipment check; a failed check stops before the
			// loading circle starts.
			Global.fishingSlot.ItemClassifyInBag();
			if (!Global.fishingSlot.CheckPlayEquipments())
			{
				yield break;
			}

			// Once started, the circle is stopped at the end on every path, whether the entry or
			// the stage start succeeds or fails.
			UI_PopupManager.sStartLoadingCircle();

			ServerRequest<Delta.Protocol.ContestEnterReq, Delta.Protocol.ContestEnterRes>	contestEnterProtocol = new ServerRequest<Delta.Protocol.ContestEnterReq, Delta.Protocol.ContestEnterRes>();
			contestEnterProtocol.openErrorMsgBoxWhenReqFailed = true;
			contestEnterProtocol.req.tiIndex = (int)mContest.Idx;
			contestEnterProtocol.req.ClassOfLevel = mEntryLevel;
			yield return contestEnterProtocol.Send();
			if (contestEnterProtocol.IsSuccess())
			{
				// Storing this key is what lets SetContest later recognize today's entry for this
				// contest and tier.
				Global.LastContestKey = contestEnterProtocol.res.key;

				int stageIndex = mContest.GetContestStage(mEntryLevel);

				{
					Protocol_STAGE_START stageStartProtocol = Util_Protocol.ProtocolBaseGet<Protocol_STAGE_START, Delta.Protocol.StageStartReq, Delta.Protocol.StageStartRes>.Send(
					new Delta.Protocol.StageStartReq { tiStage = stageIndex},
					(protocol, success) =>
					{
						// A failed stage start leaves the gold and the lobby as they are.
						if (!success)
						{
							return;
						}

						// 골드는 stage start 했을 때 깍이도록 서버에서 변경됨
						if (contestEnterProtocol.res.Gold != null)
						{
							// UpdateGold returns a signed difference; a negative one is logged
							// with its sign flipped, so a return of -500 is tracked as 500 spent.
							int goldSpend = Global.account.UpdateGold((int)contestEnterProtocol.res.Gold.Value);
							if (goldSpend < 0) {
								ValuePotionManager.TrackEvent("Gold_Spend", "ContestEnter", "Lv."+mEntryLevel, -goldSpend);
							}
							UI_AccountTopInfo.sUpdateMoveToGold(false);
						}

						if (Lobby.singletone != null)
						{
							Lobby.singletone.Goto_GamePlay(stageIndex);
						}
					});
					// Waiting here keeps the loading circle up until the stage-start callback has
					// run.
					while (!stageStartProtocol.bDone)
						yield return stageStartProtocol.Wait();
				}
			}

			UI_PopupManager.sStopLoadingCircle();
		}
	}

	private void OnParticipateCancel()
	{
		// Closes the confirmation; on re-entry a second sClose call closes one more popup.
		UI_PopupManager.sClose();

		if (mParticipated)
		{
			UI_PopupManager.sClose();
		}
	}
}
