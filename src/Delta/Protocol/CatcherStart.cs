/*
 * The CatcherStart request names a catcher by idx and iidCatcher and sends an integer
 * CompletedImmediately and an optional Cash. The response returns the updated CatcherInfo, items,
 * an optional UserCash, and achievement and mission data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐처 작동
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CatcherStart")]
    [IgnoreParsingError]
    public class CatcherStartReq : ReqHeader
    {
        public int idx;
        public long iidCatcher;
        public int CompletedImmediately;
        /// <summary>
        /// Nullable, so the request can leave the cash amount unset.
        /// </summary>
        public int? Cash;
    }

    public class CatcherStartRes
    {
        public CatcherInfo info;
        public Item Item;

        public Item[] List;

        public int? UserCash{get;set;}

        // 업적정보 - 캐쳐 사용 횟수
        public AchievementBriefInfo[] AchList;

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
