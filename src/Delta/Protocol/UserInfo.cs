namespace Delta.Protocol
{
    /// <summary>
    /// 유저 정보 요청: the player's own info, asked for when the lobby starts.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("UserInfo")]
    [IgnoreParsingError]
    public class UserInfoReq : ReqHeader
    {
    }

    public class UserInfoRes
    {
        public UserInfo Info;
    }
}
