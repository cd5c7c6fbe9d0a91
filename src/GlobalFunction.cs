using System.Linq;
using UnityEngine;

public static class GlobalFunction
{
	/// <summary>
	/// Where the game keeps a file of its own on the device.
	/// </summary>
	public static string pathForDocumentsFile(string filename)
	{
		return System.IO.Path.Combine(Application.persistentDataPath, filename);
	}

	/// <summary>
	/// The reward of a rank in a contest tier: the goods of the rows for that rank in the largest
	/// participant bracket the count reaches. Null when no row applies.
	/// </summary>
	public static GoodsChunk GetContestReward(int contestIdx, int level, int rank, int participants)
	{
		var rows = kSingletonPersistent<TableManager>.Instance.contestReward.GetValues()
			.Where(r => r.ContestIdx == contestIdx && r.Level == level && r.RankFrom <= rank && rank <= r.RankTo && r.MinParticipants <= participants)
			.ToList();
		if (rows.Count == 0)
		{
			return null;
		}

		int bracket = rows.Max(r => r.MinParticipants);
		GoodsChunk chunk = new GoodsChunk();
		foreach (var row in rows.Where(r => r.MinParticipants == bracket))
		{
			chunk.goods.Add(new GoodsChunkItem { type = row.Type, itemTableIndex = row.ItemTableIndex, amount = row.Amount });
		}
		return chunk;
	}
}
