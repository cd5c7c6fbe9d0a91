namespace Table
{
	public class delta_T_Fish : TableData<delta_T_Fish.Data>
	{
		public class Data : TableRow
		{
			public int FishType;
			public int FishNameTableId;
			public string IconImageName;
		}
	}
}
