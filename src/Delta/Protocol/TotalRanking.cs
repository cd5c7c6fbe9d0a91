using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 시즌 랭킹 정보(자신의 순위 포함)와 상위 n명의 리스트를 요청한다(개별 언락 기준으로 몇 개까지)
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("TotalRanking")]
    [IgnoreParsingError]
    public class TotalRankingReq : ReqHeader
    {
        public int Season { get; set; }
        public int SeasonSub { get; set; }

        /// <summary>
        /// The defaults request ten entries from begin 1, with your own rank included.
        /// </summary>
        public int begin = 1;
        public int count = 10;
        public int includeMyRank = 1;
    }

    public class TotalRankingRes
    {
        // 시즌 정보
        public int Season { get; set; }
        public int SeasonSub { get; set; }

        // 랭킹 정보는 Rank 값이 오름차순으로 내려온다
        public TotalRankingInfo[] List;
        public RankingInfo Mine;
    }
}
