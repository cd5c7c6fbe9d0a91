using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 시즌 보상 처리를 요청한다
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("RankingReward")]
    [IgnoreParsingError]
    public class RankingRewardReq : ReqHeader
    {
        /// <summary>
        /// tiStage is null unless set, while clientDate starts empty rather than null.
        /// </summary>
        public int[] tiStage = null; // 군도 코드
        public string clientDate = string.Empty;
    }

    /// <summary>
    /// 일간/주간/시즌 랭킹의 보상들을 반환한다
    /// </summary>
    public class RankingRewardRes
    {
        // 데이터 동기화용
        public int SeasonNum;
        public int SeasonSubNum;
        public int SeasonDaysNum;

        /// <summary>
        /// These are int flags, not bools. Each pairs by name with the Season, Weekly and Daily
        /// fields below.
        /// </summary>
        public int isSeason;
        public int isWeekly;
        public int isDaily;
        
        /// <summary>
        /// Daily is an array, while Weekly and Season are single objects that may be null.
        /// </summary>
        public RankingRewardDailyInfo[] Daily;
        public RankingRewardWeeklyInfo Weekly;
        public RankingRewardSeasonInfo Season;

        //스테이지별 결과
        public StageRankingInfo[] Records { get; set; }
    }
}
