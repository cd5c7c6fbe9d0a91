public static class UIUtility
{
	/// <summary>
	/// A whole number with thousands separated by commas: 1234567 gives "1,234,567".
	/// </summary>
	public static string ToStringWithComma(long value)
	{
		return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}
}
