/// <summary>
/// The player's account: the info the server sent, and the money it updates.
/// </summary>
public class Account
{
	public Delta.Protocol.UserInfo userInfo = new Delta.Protocol.UserInfo();
	public bool firstUserInfoUpdated;

	public void SetUserInfo(Delta.Protocol.UserInfo info)
	{
		userInfo = info;
		firstUserInfoUpdated = true;
	}

	/// <summary>
	/// Stores the new cash and returns the change: negative when cash was spent.
	/// </summary>
	public int UpdateCash(int cash)
	{
		int change = cash - userInfo.Cash;
		userInfo.Cash = cash;
		return change;
	}

	/// <summary>
	/// Stores the new gold and returns the change: negative when gold was spent.
	/// </summary>
	public int UpdateGold(int gold)
	{
		int change = gold - userInfo.Gold;
		userInfo.Gold = gold;
		return change;
	}
}
