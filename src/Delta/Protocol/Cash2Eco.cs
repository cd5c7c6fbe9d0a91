/*
 * The request sends a Cash amount under the Cash2Eco action. The response returns Cash, Eco and
 * TotalEco, plus the achievement list and mission-completion data.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("Cash2Eco")]
    [IgnoreParsingError]
    public class Cash2EcoReq : ReqHeader
    {
        public int Cash { get; set; }
    }

    public class Cash2EcoRes
    {
        public int Cash { get; set; }
        public int Eco { get; set; }
        public int TotalEco { get; set; }

        // 업적정보 - 에코 보유량
        public AchievementBriefInfo[] AchList;

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
