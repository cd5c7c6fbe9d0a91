using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 일일 랭킹 정보(자신의 순위 포함)와 상위 n명의 리스트를 요청한다(개별 언락 기준으로 몇 개까지)
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("DailyRanking")]
    [IgnoreParsingError]
    public class DailyRankingReq : ReqHeader
    {
        /// <summary>
        /// Only the daily request also sends SeasonDays, tiLPoint and tiStage on top of the season
        /// numbers.
        /// </summary>
        public int Season { get; set; }
        public int SeasonSub { get; set; }
        public int SeasonDays { get; set; }
        public int tiLPoint { get; set; }
        public int tiStage { get; set; }

        /// <summary>
        /// The defaults request 3 entries starting at begin 1. The weekly, season and total
        /// requests default to 10.
        /// </summary>
        public int begin = 1;
        public int count = 3;
        // 1이면 내 순위를 포함해서
        public int includeMyRank = 1;
    }

    public class DailyRankingRes
    {
        // 시즌 정보
        public int Season { get; set; }
        public int SeasonSub { get; set; }

        // 랭킹 정보는 Rank 값이 오름차순으로 내려온다
        public RankingInfo[] List;
        /// <summary>
        /// Mine is kept apart from List, so it can be read without searching List.
        /// </summary>
        public RankingInfo Mine;
    }
}
