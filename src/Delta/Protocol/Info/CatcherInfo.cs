namespace Delta.Protocol
{
    /// <summary>
    /// One catcher as the server keeps it: its id, the catcher table row it sits on, its type and
    /// the start and finish times in Unix seconds (zero while it has not been started).
    /// </summary>
    public class CatcherInfo
    {
        public enum eType
        {
            Normal = 0,
            VIP,
            Cash_1,
            Cash_2,
        }

        public int idx;
        public int stTime;
        public int fiTime;
        public int tiCatcher;
        public int type;
    }
}
