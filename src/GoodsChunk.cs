using System.Collections.Generic;

/// <summary>
/// A bundle of goods, such as one rank's contest reward.
/// </summary>
public class GoodsChunk
{
	public List<GoodsChunkItem> goods = new List<GoodsChunkItem>();
}
