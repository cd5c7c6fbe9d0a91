/*
 * The request names a catcher by idx under the CatcherCompletedImmediately action. The response
 * returns Cash, an Item array and mission-completion data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐처 즉시 완료
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CatcherCompletedImmediately")]
    [IgnoreParsingError]
    public class CatcherCompletedImmediatelyReq : ReqHeader
    {
        public int idx;
    }

    public class CatcherCompletedImmediatelyRes
    {
        public int Cash;
        /// <summary>
        /// Null unless the response supplies it, since no empty array is preset.
        /// </summary>
        public Item[] List;

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
