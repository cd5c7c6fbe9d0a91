namespace Device_
{
	/// <summary>
	/// The device layer's namespace (local push notifications, whose ids the catcher manager keeps
	/// with its push records). Nothing in these scripts calls into it.
	/// </summary>
	public static class LocalNotification
	{
	}
}
