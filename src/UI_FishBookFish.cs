/*
 * Shows one fish-book entry. A caught fish shows its name with a white tint and an enabled button;
 * any other fish shows "?" in black. Clicking a caught fish opens its info popup.
 */
using UnityEngine;
using Delta.Protocol;
using Table;

public class UI_FishBookFish : MonoBehaviour
{
	public	UIButton			mButton;
	public	UITexture			mIconTexture;
	public	UILabel				mNameLabel;
	public	UI_ItemGradeInfo	mItemGradeInfo;

	private uint bookIndex { get; set; }
	private uint fishIndex { get; set; }
	private bool touchable { get; set; }

	/// <summary>
	/// With no fish table entry for fishIndex nothing is drawn, though both indexes are stored and
	/// touchable keeps its previous value.
	/// </summary>
	public void SetFishData(uint bookIndex, int fishOrder, int fishGrade, uint fishIndex)
	{
		this.bookIndex = bookIndex;
		this.fishIndex = fishIndex;

		delta_T_Fish.Data	data = kSingletonPersistent<TableManager>.Instance.fish.GetData(fishIndex);
		if (data != null)
		{
			bool					isGot = false;
			delta_T_FishBook.Data	bookData = kSingletonPersistent<TableManager>.Instance.fishBook.GetData(bookIndex);
			if (bookData != null)
			{
				FishBookInfo		bookInfo;
				if (TableExtension.TryGetValidBookInfo(bookData, out bookInfo))
				{
					// When the valid book info is for another book than this one, every fish here
					// counts as caught; otherwise fishOrder picks the catch flag. A missing book
					// or no valid info leaves the fish uncaught.
					if (bookIndex == bookInfo.TableIndex)
					{
						isGot = bookInfo.GetCatchedFishIndex(fishOrder);
					}
					else
					{
						isGot = true;
					}
				}
			}

			string		nameString = "?";
			Color		color = Color.black;
			if (isGot)
			{
				nameString = kSingletonPersistent<TableManager>.Instance.GetLanguageString(data.FishNameTableId);
				color = Color.white;
			}

			this.touchable = isGot;

			// texture
			Util_NGUI.SetTexture(mIconTexture, data.IconImageName);

			// name
			Util_NGUI.Label_SetText(mNameLabel, nameString);

			// ItemGradeInfo
			mItemGradeInfo.SetGrade(fishGrade);

			Util_NGUI.Button_SetEnable(mButton, isGot);
			// A zero-length tween applies the tint at once.
			TweenColor.Begin(gameObject, 0f, color);
		}
	}

	public void OnClick()
	{
		if (!this.touchable)
		{
			return;
		}
		GameObject	popup = UI_PopupManager.sOpen("UI/UI_FishBook_Info");
		if (popup != null)
		{
			UI_FishBookInfo		fishbookinfo = popup.GetComponent<UI_FishBookInfo>();
			if (fishbookinfo != null)
			{
				fishbookinfo.SetFishInfo(this.fishIndex);
			}
		}
	}
}
