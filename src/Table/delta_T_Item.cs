namespace Table
{
	/// <summary>
	/// Item kinds. uiID keys the item's row in its kind's own table (a line's in delta_T_FishingLine).
	/// </summary>
	public class delta_T_Item : TableData<delta_T_Item.Data>
	{
		public enum eType
		{
			FishingRod = 1,
			FishingLine,
			Bait,
			Hook,
			Bob,
			Chemi,
			Catcher,
		}

		public class Data : TableRow
		{
			public int ItemType;
			public uint uiID;
			public string IconName;
		}
	}
}
