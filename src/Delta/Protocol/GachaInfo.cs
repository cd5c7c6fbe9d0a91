/*
 * Pairs an empty GachaInfo request with a response reporting two free-open times, the GoldKey
 * value and ad-based free-open timing.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GachaInfo")]
    [IgnoreParsingError]
    public class GachaInfoReq : ReqHeader
    { }

    public class GachaInfoRes
    {
        public int FreeNormalOpenUTime;
        public int FreeSpecialNormalOpenUTime;
        public int GoldKey;

        public int AdFreeOpenNextUnixTime { get; set; }
        public int AdTodayRewardCount { get; set; }
    }
}
