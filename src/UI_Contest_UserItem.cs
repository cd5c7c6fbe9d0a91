/*
 * Fills one row of a contest ranking for a given contest key and rank entry. It shows the rank as
 * a sprite or a number and asks the user data manager for the player's brief info, filling the
 * picture, name and level when the reply arrives. It also shows the fish name and a score shaped
 * by the contest type. ClearReward then hides the reward widgets before the rewards for the rank
 * and participant count are laid out again.
 */
using UnityEngine;
using System.Linq;
using System;
using Table;

public class UI_Contest_UserItem : MonoBehaviour
{
	[SerializeField] private UISprite					mRankSprite;
	[SerializeField] private UILabel					mRankLabel;
	[SerializeField] private UI_UserPicture				mUserPicture;
	[SerializeField] private UILabel					mUserNameLabel;
	[SerializeField] private UILabel					mUserLevelLabel;
	[SerializeField] private UILabel					mFishNameLabel;
	[SerializeField] private UILabel					mFishLengthLabel;
	public UISprite										mGoodsSprite;
	public UILabel										mGoodsLabel;
	public UISprite										mBattleCoinSprite;
	public UILabel										mBattleCoinLabel;
	public UISprite										mEcoPointSprite;
	public UILabel										mEcoPointLabel;
	public Transform									mItemSlot;
	public UI_Item										mItem;

	private Delta.Protocol.ContestRankInfo				mContestRankInfo;


	/// <summary>
	/// A null rankInfo gives rank 0 and no points; isOwn then falls back to the current user's UID.
	/// A null contestKey leaves every widget as it was.
	/// </summary>
	public void SetContestRankInfo(Delta.Protocol.ContestKey contestKey, Delta.Protocol.ContestRankInfo rankInfo, int participantsCount, bool isOwn)
	{
		mContestRankInfo = rankInfo;

		int rank = (rankInfo != null) ? rankInfo.Rank : 0;
		string uid = (rankInfo != null) ? rankInfo.UID : string.Empty;
		if (rankInfo == null && isOwn)
		{
			uid = Global.account.userInfo.UID;
		}

		if (contestKey != null)
		{
			// Ranks 1 to 3 show a sprite and higher ranks a number. Rank 0 also shows the sprite,
			// named UI_rank0, with the "-" label hidden.
			mRankSprite.spriteName = string.Format("UI_rank{0}", rank);
			Util_NGUI.Label_SetText(mRankLabel, (rank > 0) ? rank.ToString() : "-");

			UnityHelper.SetActive(mRankSprite.gameObject, (rank <= 3));
			UnityHelper.SetActive(mRankLabel.gameObject, (rank > 3));

			// user information
			if (!string.IsNullOrEmpty(uid))
			{
				// The reply may arrive after this method returns; a failed or empty reply leaves
				// the picture, name and level showing their previous values.
				Action<RequestData<string, Delta.Protocol.UserInfoBrief>>	onResponse = requestData =>
					{
						if (requestData.IsRequestSucceed())
						{
							Delta.Protocol.UserInfoBrief	userInfo = requestData.GetInfo();
							if (userInfo != null)
							{
								if (mUserPicture)
								{
									if (string.IsNullOrEmpty(userInfo.ProfileImgUrl))
										mUserPicture.SetNoPicture();
									else
										mUserPicture.Set(userInfo.ProfileImgUrl, userInfo.UID, true);
								}

								Util_NGUI.Label_SetText(mUserNameLabel, userInfo.NickName);
								Util_NGUI.Label_SetText(mUserLevelLabel, string.Format("Lv {0}", userInfo.Level));
							}
						}
					};

				kSingletonPersistent<UserDataManager>.Instance.RequestByFbId(uid, onResponse, false);
			}

			// fish name, length
			delta_T_Contest.Data	contest = kSingletonPersistent<TableManager>.Instance.contest.GetData((uint)contestKey.tiIndex);
			if (contest != null)
			{
				// The fish name comes from the first fish table entry whose FishType equals the
				// contest's FishType1.
				delta_T_Fish.Data	fish = kSingletonPersistent<TableManager>.Instance.fish.GetValues().First(item => item.FishType == contest.FishType1);
				if (fish != null)
				{
					Util_NGUI.Label_SetText(mFishNameLabel, kSingletonPersistent<TableManager>.Instance.GetLanguageString(fish.FishNameTableId));
				}

				switch ((TableExtension.ContestType)contest.Type)
				{
				case TableExtension.ContestType.MaxCount:
					string	countString = (rankInfo != null) ? UIUtility.ToStringWithComma(rankInfo.Point) : "-";
					// A count contest shows the rank's Point with comma grouping, inserted into
					// language string 29806.
					Util_NGUI.Label_SetText(mFishLengthLabel, kSingletonPersistent<TableManager>.Instance.GetLanguageString(29806, countString));
					break;

				case TableExtension.ContestType.MaxLength:
					// FishSize is scaled by 0.01 for display, so 12345 shows as "123.45cm".
					string	fishSize = (rankInfo != null) ? string.Format("{0:F2}cm", rankInfo.FishSize * 0.01f) : "-";
					Util_NGUI.Label_SetText(mFishLengthLabel, fishSize);
					break;
				}
			}

			// reward
			ClearReward();
			// Rewards appear only for a positive rank; the reward set depends on both the rank and
			// participantsCount.
			if (rank > 0)
			{
				GoodsChunk	goods = GlobalFunction.GetContestReward(contestKey.tiIndex, contestKey.ClassOfLevel, rank, participantsCount);
				if (goods != null && goods.goods != null && goods.goods.Count > 0)
				{
					foreach (var goodsItem in goods.goods)
					{
						if (goodsItem != null)
						{
							switch (goodsItem.type)
							{
							case Delta.Protocol.eMailType.Item:
								// The item view is created once and reused on later calls; ClearReward
								// hides it.
								if (mItem == null)
								{
									GameObject	itemObject = ResourcesManager.Instantiate("UI/UI_Item");
									if (itemObject != null)
									{
										mItem = itemObject.GetComponent<UI_Item>();
										if (mItem != null)
										{
											mItem.transform.SetParent(mItemSlot);
											mItem.transform.localScale = Vector3.one;
											mItem.transform.localPosition = Vector3.zero;
										}
									}
								}
								if (mItem != null)
								{
									mItem.gameObject.SetActive(true);
									mItem.SetItem(goodsItem.itemTableIndex.Value, null, (int)goodsItem.amount);
								}
								break;

							case Delta.Protocol.eMailType.BattleCoin:
								if (mBattleCoinSprite)
								{
									mBattleCoinSprite.gameObject.SetActive(true);
								}
								if (mBattleCoinLabel)
								{
									mBattleCoinLabel.text = UIUtility.ToStringWithComma(goodsItem.amount);
								}
								break;

							case Delta.Protocol.eMailType.EcoPoint:
								if (mEcoPointSprite)
								{
									mEcoPointSprite.gameObject.SetActive(true);
								}
								if (mEcoPointLabel)
								{
									mEcoPointLabel.text = UIUtility.ToStringWithComma(goodsItem.amount);
								}
								break;

							// All other goods types share one sprite and label, so when several
							// are present the last one in the list is what remains shown.
							default:
								if (mGoodsSprite)
								{
									mGoodsSprite.gameObject.SetActive(true);
									mGoodsSprite.spriteName = Util_NGUI.GetUIIconName(goodsItem.type);
								}
								if (mGoodsLabel)
								{
									mGoodsLabel.text = UIUtility.ToStringWithComma(goodsItem.amount);
								}
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the sprites and the item view are hidden; label text is left unchanged.
	/// </summary>
	public void ClearReward()
	{
		if (mBattleCoinSprite)
			mBattleCoinSprite.gameObject.SetActive(false);
		if (mEcoPointSprite)
			mEcoPointSprite.gameObject.SetActive(false);
		if (mGoodsSprite)
			mGoodsSprite.gameObject.SetActive(false);
		if (mItem)
			mItem.gameObject.SetActive(false);
	}
}
