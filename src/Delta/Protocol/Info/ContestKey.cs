namespace Delta.Protocol
{
    /// <summary>
    /// One entry of one contest tier on one day (the server's date).
    /// </summary>
    public class ContestKey
    {
        public int Year;
        public int Month;
        public int Day;
        public int tiIndex;
        public int ClassOfLevel;
    }
}
