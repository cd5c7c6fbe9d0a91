namespace Table
{
	/// <summary>
	/// Sounds by id: the clip's path under Resources.
	/// </summary>
	public class delta_T_Sound : TableData<delta_T_Sound.Data>
	{
		public class Data : TableRow
		{
			public string PrefabName;
		}
	}
}
