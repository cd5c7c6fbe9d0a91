namespace Delta.Protocol
{
    /// <summary>
    /// A player's place in a contest: Point counts fish, FishSize is in hundredths of a centimetre.
    /// </summary>
    public class ContestRankInfo
    {
        public int Rank;
        public string UID;
        public long Point;
        public int FishSize;
    }
}
