namespace Delta.Protocol
{
    /// <summary>
    /// Carried in server answers; no script reads its fields, so it keeps none.
    /// </summary>
    public class RankingRewardSeasonInfo
    {
    }
}
