/*
 * The GetConnectionStaminaReward request carries a WatchingAd bool and is tagged EscapeDataString.
 * The response returns optional Stamina, the next open time and today's reward count.
 */
using EscapeDataString = Delta.Net.EscapeDataStringAttribute;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 일정 시간동안 게임 접속 시 스태미나 보상 처리
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GetConnectionStaminaReward")]
    [EscapeDataString]
    public class GetConnectionStaminaRewardReq : ReqHeader
    {
        /// <summary>
        /// Defaults to false when it is not set.
        /// </summary>
        public bool WatchingAd;
    }

    public class GetConnectionStaminaRewardRes
    {
        public int? Stamina { get; set; }
        public int? OpenNextUnixTime { get; set; }
        public int? RewardTodayCount { get; set; }
    }
}
