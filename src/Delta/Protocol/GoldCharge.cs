/*
 * The GoldCharge request sends tiIndex and IsFree. The response returns Gold plus nullable Cash
 * and free-charge timing fields.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 골드 충전
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GoldCharge")]
    [IgnoreParsingError]
    public class GoldChargeReq : ReqHeader
    {
        public int tiIndex { get; set; }
        public int IsFree;
    }

    public class GoldChargeRes
    {
        public int Gold { get; set; }
        /// <summary>
        /// Only Gold is non-nullable, so this field and the ones after it can be null in a
        /// response.
        /// </summary>
        public int? Cash { get; set; }
        public int? FreeOpenNextUnixTime { get; set; }
        public int? FreeRewardTodayCount { get; set; }
    }
}
