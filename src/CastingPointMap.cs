/// <summary>
/// The casting grid that CastingPointArea maps its boxes onto: the cell type and the cell, and
/// one int key per cell for duplicate checks.
/// </summary>
public class CastingPointMap
{
	public enum eGridType
	{
		None = 0,
		Casting,
	}

	public class Grid
	{
		public eGridType gridType;
		public int x;
		public int y;
	}

	/// <summary>
	/// Packs x and y into one key, 16 bits each after an offset of 32768, so every cell from
	/// -32768 to 32767 on either axis gets its own key, negative cells included.
	/// </summary>
	public static int ConvertCombineGridIndex(int x, int y)
	{
		return ((x + 32768) << 16) | ((y + 32768) & 0xFFFF);
	}
}
