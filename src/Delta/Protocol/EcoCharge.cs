/*
 * The EcoCharge request sends tiIndex and IsFree and is tagged EscapeDataString. The response
 * returns Eco and TotalEco, optional Cash and free-charge timing, and achievement and mission
 * data.
 */
using EscapeDataString = Delta.Net.EscapeDataStringAttribute;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 에코 충전
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("EcoCharge")]
    [EscapeDataString]
    public class EcoChargeReq : ReqHeader
    {
        public int tiIndex;
        public int IsFree;
    }

    public class EcoChargeRes
    {
        /// <summary>
        /// Nullable, unlike Eco and TotalEco, so a response may carry no Cash value.
        /// </summary>
        public int? Cash;
        public int Eco;
        public int TotalEco;
        public int? FreeOpenNextUnixTime { get; set; }
        public int? FreeRewardTodayCount { get; set; }

        // 업적정보 - 에코 보유량
        public AchievementBriefInfo[] AchList;

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
