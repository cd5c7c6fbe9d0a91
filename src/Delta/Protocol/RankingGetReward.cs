/*
 * The RankingGetReward request sends stage codes and a clientDate string. The response returns
 * isSeason, isWeekly and isDaily integers together with the daily, weekly and season reward
 * records.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("RankingGetReward")]
    [IgnoreParsingError]
    public class RankingGetRewardReq : ReqHeader
    {
        /// <summary>
        /// Starts null, so a request can carry no stage list at all.
        /// </summary>
        public int[] tiStage = null; // 군도 코드
        public string clientDate = string.Empty;
    }

    public class RankingGetRewardRes
    {
        public int isSeason;
        public int isWeekly;
        public int isDaily;
        
        public RankingRewardDailyInfo[] Daily;
        public RankingRewardWeeklyInfo Weekly;
        public RankingRewardSeasonInfo Season;
    }
}
