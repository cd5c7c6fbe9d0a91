/*
 * The StageStart request names a stage by tiStage. The response returns nullable Stamina and
 * StaminaUTime, MyTopFishSize, active EcoSysProtInfo entries and achievement data.
 */
using Newtonsoft.Json;
using System;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("StageStart")]
    [IgnoreParsingError]
    public class StageStartReq : ReqHeader
    {
        public int tiStage { get; set; }
    }

    public class StageStartRes
    {
        /// <summary>
        /// Nullable, so a response can leave the stamina values null.
        /// </summary>
        public int? Stamina;
        public int? StaminaUTime;

        public int MyTopFishSize { get; set; }

        // 활성화된 생태계보호 정보
        public EcoSysProtInfo[] EcoSysProtPassiveList;

        // 업적정보 - 대결 횟수
        public AchievementBriefInfo[] AchList;
    }
}
