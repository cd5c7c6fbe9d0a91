namespace Table
{
	/// <summary>
	/// Fish book pages. The pages of one Series follow each other by Step; a page lists its fish
	/// (table indexes) with the grade each is shown with.
	/// </summary>
	public class delta_T_FishBook : TableData<delta_T_FishBook.Data>
	{
		public class Data : TableRow
		{
			public int Series;
			public int Step;
			public uint[] Fishes = new uint[0];
			public int[] Grades = new int[0];
		}
	}
}
