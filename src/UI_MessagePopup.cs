using UnityEngine;

/// <summary>
/// A popup with a title and a message, and either an OK button that closes it or yes and no
/// buttons that call methods on a target object.
/// </summary>
public class UI_MessagePopup : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel subTitleLabel;
	public UILabel messageLabel;
	public GameObject okButton;
	public GameObject yesButton;
	public GameObject noButton;

	GameObject target;
	string yesMethod;
	string noMethod;
	object parameter;

	public void Set(string title, string message)
	{
		Util_NGUI.Label_SetText(titleLabel, title);
		Util_NGUI.Label_SetText(messageLabel, message);
		UnityHelper.SetActive(okButton, true);
		UnityHelper.SetActive(yesButton, false);
		UnityHelper.SetActive(noButton, false);
	}

	/// <summary>
	/// Yes and no send yesMethod and noMethod (with parameter, if any) to the target object; the
	/// target closes the popup.
	/// </summary>
	public void Set_YesNo(string title, string subTitle, GameObject target, string yesMethod, string noMethod, object parameter, string message)
	{
		Set(title, message);
		Util_NGUI.Label_SetText(subTitleLabel, subTitle);
		UnityHelper.SetActive(okButton, false);
		UnityHelper.SetActive(yesButton, true);
		UnityHelper.SetActive(noButton, true);
		this.target = target;
		this.yesMethod = yesMethod;
		this.noMethod = noMethod;
		this.parameter = parameter;
	}

	void OnClick_Yes()
	{
		target.SendMessage(yesMethod, parameter);
	}

	void OnClick_No()
	{
		target.SendMessage(noMethod, parameter);
	}

	void OnClick_Ok()
	{
		UI_PopupManager.sClose();
	}
}
