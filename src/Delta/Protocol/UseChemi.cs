namespace Delta.Protocol
{
    /// <summary>
    /// 계약쿠폰 사용
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("UseChemi")]
    [IgnoreParsingError]
    public class UseChemiReq : ReqHeader
    {
        // 아이템 고유키
        public long uidItem { get; set; }

        // 대상 화학자들 코드
        public int[] CPointList { get; set; }

        // 사용할 개수
        public int Count { get; set; }
    }

    /// <summary>
    /// When updating the item stack, apply the returned Count, not the requested one.
    /// </summary>
    public class UseChemiRes
    {
        public long uidItem { get; set; }

        // 사용한 개수
        public int Count { get; set; }
    }
}
