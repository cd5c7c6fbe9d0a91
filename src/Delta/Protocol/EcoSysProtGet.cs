using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 생태계보호 목록을 요청한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("EcoSysProtGet")]
    [IgnoreParsingError]
    public class EcoSysProtGetReq : ReqHeader
    {
        // 함대코드
        public int tiStage;
        // 0: 지도의 이름 1: EcoSysProtInfo에 미리 할당된 idx
        public int Type;

        /// <summary>
        /// Per the Type comment, this names an idx from EcoSysProtInfo when Type is 1.
        /// </summary>
        public int idx;
    }

    public class EcoSysProtGetRes
    {
        public int Eco;

        // 업적정보 - 에코 보유량
        public AchievementBriefInfo[] AchList;
    }
}
