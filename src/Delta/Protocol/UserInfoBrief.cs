namespace Delta.Protocol
{
    /// <summary>
    /// 유저 프로필 요청: another player's profile by UID.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("UserInfoBrief")]
    [IgnoreParsingError]
    public class UserInfoBriefReq : ReqHeader
    {
        public string UID;
    }

    public class UserInfoBriefRes
    {
        public UserInfoBrief Info;
    }
}
