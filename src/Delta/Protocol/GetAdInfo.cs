using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GetAdInfo")]
    [IgnoreParsingError]
    public class GetAdInfoReq : ReqHeader
    {
    }

    public class GetAdInfoRes
    {
        /// <summary>
        /// Every field is nullable and starts null, so an omitted counter stays null rather than 0.
        /// </summary>
        public int? TresureBoxOpenUTime { get; set; } = null;
        public int? TresureBoxRewardTodayCount { get; set; } = null; // 하루에 받을 수 있는 횟수
        public int? CashChargeOpenUTime { get; set; } = null;
        public int? CashChargeRewardTodayCount { get; set; } = null; // 하루에 받을 수 있는 횟수
        public int? GoldChargeOpenUTime { get; set; } = null;
        public int? GoldChargeRewardTodayCount { get; set; } = null; // 하루에 받을 수 있는 횟수
        public int? EcoChargeOpenUTime { get; set; } = null;
        public int? EcoChargeRewardTodayCount { get; set; } = null; // 하루에 받을 수 있는 횟수
        public int? StaminaOpenUTime { get; set; } = null;
        public int? StaminaChargeRewardTodayCount { get; set; } = null; // 하루에 받을 수 있는 횟수
        /// <summary>
        /// LandingRetry and Catcher report only a daily count, with no open time.
        /// </summary>
        public int? LandingRetryTodayCount{ get; set; } = null;
        public int? CatcherTodayCount{ get; set; } = null;
    }
}
