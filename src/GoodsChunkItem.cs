/// <summary>
/// One good: its kind, the item (for items) and how many.
/// </summary>
public class GoodsChunkItem
{
	public Delta.Protocol.eMailType type;
	public uint? itemTableIndex;
	public long amount;
}
