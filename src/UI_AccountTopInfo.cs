using UnityEngine;

/// <summary>
/// The lobby's top bar showing the player's cash and gold.
/// </summary>
public class UI_AccountTopInfo : MonoBehaviour
{
	static UI_AccountTopInfo single;

	public UILabel cashLabel;
	public UILabel goldLabel;

	void Awake()
	{
		single = this;
	}

	/// <summary>
	/// Shows the account's cash; with playEffect the label's tween plays.
	/// </summary>
	public static void sUpdateMoveToCash(bool playEffect)
	{
		if (null != single)
		{
			single.Show(single.cashLabel, Global.account.userInfo.Cash, playEffect);
		}
	}

	/// <summary>
	/// Shows the account's gold; with playEffect the label's tween plays.
	/// </summary>
	public static void sUpdateMoveToGold(bool playEffect)
	{
		if (null != single)
		{
			single.Show(single.goldLabel, Global.account.userInfo.Gold, playEffect);
		}
	}

	void Show(UILabel label, int value, bool playEffect)
	{
		Util_NGUI.Label_SetText(label, UIUtility.ToStringWithComma(value));
		UITweener tween = (playEffect && null != label) ? label.GetComponent<UITweener>() : null;
		if (null != tween)
		{
			tween.ResetToBeginning();
			tween.PlayForward();
		}
	}
}
