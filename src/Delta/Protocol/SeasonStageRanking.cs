using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 시즌 랭킹 정보(자신의 순위 포함)와 상위 n명의 리스트를 요청한다(개별 언락 기준으로 몇 개까지)
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("SeasonStageRanking")]
    [IgnoreParsingError]
    public class SeasonStageRankingReq : ReqHeader
    {
        /// <summary>
        /// This request is keyed by Season and tiStage, not SeasonSub, and the reply carries no
        /// SeasonSub either.
        /// </summary>
        public int Season { get; set; }
        public int tiStage { get; set; }

        public int begin = 1;
        public int count = 10;
        public int includeMyRank = 1;
    }

    public class SeasonStageRankingRes
    {
        // 시즌 정보
        public int Season { get; set; }

        // 랭킹 정보는 Rank 값이 오름차순으로 내려온다
        public RankingInfo[] List;
        public RankingInfo Mine;
    }
}
