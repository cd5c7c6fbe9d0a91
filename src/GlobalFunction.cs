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

	/// <summary>
	/// A fish's base HP from the formula row, its length in millimetres, its grade and whether it
	/// is a carp (1).
	/// </summary>
	public static float GetFishToHP(Table.delta_T_FormulaValue.Data formula, float lengthMm, int grade, int carp)
	{
		float hp = (formula.FishHpBase + formula.FishHpPerMm * lengthMm) * (1f + formula.FishHpGradeRate * grade);
		return (carp == 1) ? hp * formula.FishHpCarpRate : hp;
	}

	/// <summary>
	/// value times rate over max, rounded up: 1800 at 1000 over 10000 gives 180.
	/// </summary>
	public static float GetGlobalRateToCeilFloat(float value, int rate, int max)
	{
		return Mathf.Ceil(value * rate / max);
	}

	/// <summary>
	/// The landing tension row for a fish of this size.
	/// </summary>
	public static uint GetLandingTensionTableIndex(float size)
	{
		var rows = kSingletonPersistent<TableManager>.Instance.landingTension.GetValues().Where(r => r.MinSize <= size);
		return rows.Any() ? rows.OrderBy(r => r.MinSize).Last().Idx : 0;
	}
}
