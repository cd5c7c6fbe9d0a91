namespace Table
{
	/// <summary>
	/// Contests. Each has four tiers by player level (tier N from EntryLevelN up to one below the
	/// next tier's start), each with its fee and stage. A contest is open on the days of OpenDays
	/// (bit 0 Sunday to bit 6 Saturday) from OpenHour to before CloseHour, local time.
	/// </summary>
	public class delta_T_Contest : TableData<delta_T_Contest.Data>
	{
		public class Data : TableRow
		{
			public int Type;
			public int FishType1;
			public int TitleId;
			public int EntryLevel1;
			public int EntryLevel2;
			public int EntryLevel3;
			public int EntryLevel4;
			public int[] EntryFee = new int[4];
			public int[] Stage = new int[4];
			public int OpenDays;
			public int OpenHour;
			public int CloseHour;
		}
	}
}
