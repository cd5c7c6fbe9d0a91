/*
 * The RecoveryStageStart request names a stage by tiStage. The response returns optional stamina
 * values, MyTopFishSize, active EcoSysProtInfo entries and achievement data, the same fields
 * StageStartRes holds.
 */
using Newtonsoft.Json;
using System;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("RecoveryStageStart")]
    [IgnoreParsingError]
    public class RecoveryStageStartReq : ReqHeader
    {
        public int tiStage { get; set; }
    }

    public class RecoveryStageStartRes
    {
        public int? Stamina;
        public int? StaminaUTime;

        public int MyTopFishSize { get; set; }

        // 활성화된 생태계보호 정보
        public EcoSysProtInfo[] EcoSysProtPassiveList;

        // 업적정보 - 대결 횟수
        public AchievementBriefInfo[] AchList;
    }
}
