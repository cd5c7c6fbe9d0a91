/// <summary>
/// The player's settings on this device.
/// </summary>
public class AccountPrefs
{
	public bool IsSoundMute;
	public bool IsBGMMute;
}
