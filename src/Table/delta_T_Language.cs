namespace Table
{
	/// <summary>
	/// The game's texts by id; a text may hold {0}-style places for arguments.
	/// </summary>
	public class delta_T_Language : TableData<delta_T_Language.Data>
	{
		public class Data : TableRow
		{
			public string Text;
		}
	}
}
