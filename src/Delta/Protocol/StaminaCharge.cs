/*
 * The StaminaCharge request sends tiIndex and IsFree. The response returns Stamina plus the same
 * nullable Cash and free-charge timing fields as GoldChargeRes.
 */
namespace Delta.Protocol
{
    /// <summary>
    /// 스태미너 충전
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("StaminaCharge")]
    [IgnoreParsingError]
    public class StaminaChargeReq : ReqHeader
    {
        public int tiIndex { get; set; }
        public int IsFree;
    }

    public class StaminaChargeRes
    {
        /// <summary>
        /// Non-nullable, unlike the fields below it, so it reads 0 if unset.
        /// </summary>
        public int Stamina { get; set; }
        public int? Cash { get; set; }
        public int? FreeOpenNextUnixTime { get; set; }
        public int? FreeRewardTodayCount { get; set; }
    }
}
