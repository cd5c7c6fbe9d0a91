public static class Util_NGUI
{
	public static void Label_SetText(UILabel label, string text)
	{
		if (null != label)
		{
			label.text = text;
		}
	}
}
