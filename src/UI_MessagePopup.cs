using UnityEngine;

/// <summary>
/// A popup with a title, a message and an OK button that closes it.
/// </summary>
public class UI_MessagePopup : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel messageLabel;

	public void Set(string title, string message)
	{
		Util_NGUI.Label_SetText(titleLabel, title);
		Util_NGUI.Label_SetText(messageLabel, message);
	}

	void OnClick_Ok()
	{
		UI_PopupManager.sClose();
	}
}
