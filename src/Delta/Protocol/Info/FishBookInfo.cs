namespace Delta.Protocol
{
    /// <summary>
    /// The player's record of one fish book page: bit N of CatchedFish is set once the page's fish
    /// number N (from 0) has been caught.
    /// </summary>
    public class FishBookInfo
    {
        public long TableIndex;
        public int CatchedFish;

        public bool GetCatchedFishIndex(int order)
        {
            return (CatchedFish & (1 << order)) != 0;
        }
    }
}
