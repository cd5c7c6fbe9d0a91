/*
 * Declares an empty request and an empty response for the AliveCheck action, so the request sends
 * only what it inherits from ReqHeader.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 연결 확인
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("AliveCheck")]
    [IgnoreParsingError]
    public class AliveCheckReq : ReqHeader
    {
    }

    public class AliveCheckRes
    {
       
    }
}
