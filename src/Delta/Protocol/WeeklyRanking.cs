using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 주간 랭킹 정보(자신의 순위 포함)와 상위 n명의 리스트를 요청한다(개별 언락 기준으로 몇 개까지)
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("WeeklyRanking")]
    [IgnoreParsingError]
    public class WeeklyRankingReq : ReqHeader
    {
        public int Season { get; set; }
        public int SeasonSub { get; set; }

        /// <summary>
        /// The paging fields are the same as in DailyRankingReq, but count defaults to 10 instead
        /// of 3.
        /// </summary>
        public int begin = 1;
        public int count = 10;
        /// <summary>
        /// Set this to 1 to have your own rank returned in Mine. The default already does this.
        /// </summary>
        public int includeMyRank = 1;
    }

    public class WeeklyRankingRes
    {
        // 시즌 정보
        public int Season { get; set; }
        public int SeasonSub { get; set; }

        // 랭킹 정보는 Rank 값이 오름차순으로 내려온다
        public RankingInfo[] List;
        public RankingInfo Mine;
    }
}
