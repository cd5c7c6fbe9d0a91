namespace Delta.Protocol
{
    /// <summary>
    /// 대회 참가: enters a contest tier. Gold is what the player's gold becomes once the stage
    /// starts, when the server takes the fee.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("ContestEnter")]
    [IgnoreParsingError]
    public class ContestEnterReq : ReqHeader
    {
        public int tiIndex;
        public int ClassOfLevel;
    }

    public class ContestEnterRes
    {
        public ContestKey key;
        public long? Gold;
    }
}
