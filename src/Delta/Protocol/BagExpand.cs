/*
 * Defines the BagExpand request, which adds no fields to ReqHeader, and a response reporting Cash,
 * ExpandCount and BagSize after the call.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 낚시 가방 확장(유료)
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("BagExpand")]
    public class BagExpandReq : ReqHeader
    { }

    public class BagExpandRes
    {
        public int Cash { get; set; }
        public int ExpandCount { get; set; }
        public int BagSize { get; set; }
    }
}
