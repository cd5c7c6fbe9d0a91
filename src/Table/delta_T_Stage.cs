namespace Table
{
	/// <summary>
	/// Stages: FHpContValadd scales the HP of the fish caught there.
	/// </summary>
	public class delta_T_Stage : TableData<delta_T_Stage.Data>
	{
		public class Data : TableRow
		{
			public float FHpContValadd;
		}
	}
}
