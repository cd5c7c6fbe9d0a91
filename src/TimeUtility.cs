using System;

public static class TimeUtility
{
	/// <summary>
	/// Server times are Unix seconds; the result is in UTC.
	/// </summary>
	public static DateTime FromUnixTimeToDateTime(int unixTime)
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTime);
	}
}
