namespace Table
{
	/// <summary>
	/// Lines: ResMinusPr (over 10000) lowers a fish's chance of extra HP.
	/// </summary>
	public class delta_T_FishingLine : TableData<delta_T_FishingLine.Data>
	{
		public class Data : TableRow
		{
			public int ResMinusPr;
		}
	}
}
