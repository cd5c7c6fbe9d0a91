/*
 * The CatcherGet request identifies one catcher through idx, and the response lists the Item
 * entries returned for it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐쳐에 들어온 물고기 목록
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CatcherGet")]
    [IgnoreParsingError]
    public class CatcherGetReq : ReqHeader
    {
        public int idx;
    }

    public class CatcherGetRes
    {
        public Item[] List;
    }
}
