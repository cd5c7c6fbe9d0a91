namespace Table
{
	/// <summary>
	/// A table row, keyed by its Idx.
	/// </summary>
	public class TableRow
	{
		public uint Idx;
	}
}
