using UnityEngine;
using Delta.Protocol;

public static class Util_NGUI
{
	public static void Label_SetText(UILabel label, string text)
	{
		if (null != label)
		{
			label.text = text;
		}
	}

	/// <summary>
	/// Shows the picture at this Resources path.
	/// </summary>
	public static void SetTexture(UITexture texture, string name)
	{
		if (null != texture)
		{
			texture.mainTexture = ResourcesManager.Load<Texture2D>(name);
		}
	}

	public static void Button_SetEnable(UIButton button, bool enable)
	{
		if (null != button)
		{
			button.isEnabled = enable;
		}
	}

	/// <summary>
	/// The sprite of a kind of goods.
	/// </summary>
	public static string GetUIIconName(eMailType type)
	{
		return "UI_icon_" + type.ToString().ToLowerInvariant();
	}
}
