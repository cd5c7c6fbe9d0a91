namespace Table
{
	/// <summary>
	/// Contest rewards: one good for the ranks RankFrom to RankTo of a contest tier (Level), paid
	/// when the contest has at least MinParticipants entrants.
	/// </summary>
	public class delta_T_ContestReward : TableData<delta_T_ContestReward.Data>
	{
		public class Data : TableRow
		{
			public int ContestIdx;
			public int Level;
			public int RankFrom;
			public int RankTo;
			public int MinParticipants;
			public Delta.Protocol.eMailType Type;
			public uint? ItemTableIndex;
			public long Amount;
		}
	}
}
