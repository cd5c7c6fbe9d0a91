using System;
using Delta.Protocol;
using Table;

/// <summary>
/// Rules read off the table rows.
/// </summary>
public static class TableExtension
{
	public enum ContestType
	{
		MaxCount = 0,	// the most fish caught
		MaxLength,		// the longest fish
	}

	public static int GetEntryFee(this delta_T_Contest.Data contest, int entryLevel)
	{
		return contest.EntryFee[entryLevel - 1];
	}

	public static int GetContestStage(this delta_T_Contest.Data contest, int entryLevel)
	{
		return contest.Stage[entryLevel - 1];
	}

	public static string GetTitleString(this delta_T_Contest.Data contest, int entryLevel)
	{
		return kSingletonPersistent<TableManager>.Instance.GetLanguageString(contest.TitleId, entryLevel);
	}

	/// <summary>
	/// Open today (OpenDays) and at this hour (OpenHour to before CloseHour), local time.
	/// </summary>
	public static bool ParticipableTodayAndNow(this delta_T_Contest.Data contest)
	{
		DateTime now = DateTime.Now;
		return (contest.OpenDays & (1 << (int)now.DayOfWeek)) != 0 && now.Hour >= contest.OpenHour && now.Hour < contest.CloseHour;
	}

	/// <summary>
	/// Whether the level is in the tier's band: from its entry level up to one below the next
	/// tier's; the fourth tier has no upper end.
	/// </summary>
	public static bool IsParticipableLevel(this delta_T_Contest.Data contest, int entryLevel, int userLevel)
	{
		int[] starts = { contest.EntryLevel1, contest.EntryLevel2, contest.EntryLevel3, contest.EntryLevel4 };
		return userLevel >= starts[entryLevel - 1] && (entryLevel == starts.Length || userLevel < starts[entryLevel]);
	}

	/// <summary>
	/// The player's record for this page's series, if the player has reached this page: the
	/// page's own record, or a later page's when this one was completed and left behind.
	/// </summary>
	public static bool TryGetValidBookInfo(delta_T_FishBook.Data bookData, out FishBookInfo bookInfo)
	{
		bookInfo = null;
		foreach (FishBookInfo info in Global.account.userInfo.FishBook)
		{
			delta_T_FishBook.Data page = kSingletonPersistent<TableManager>.Instance.fishBook.GetData((uint)info.TableIndex);
			if (null != page && page.Series == bookData.Series && page.Step >= bookData.Step)
			{
				bookInfo = info;
				return true;
			}
		}
		return false;
	}
}
