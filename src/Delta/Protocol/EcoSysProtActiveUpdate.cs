using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 현재 활성화 되어있는 생태계 보호 정보 받아옴
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("EcoSysProtActiveUpdate")]
    [IgnoreParsingError]
    public class EcoSysProtActiveUpdateReq : ReqHeader
    {
        public int tiStage;
    }

    public class EcoSysProtActiveUpdateRes
    {
        /// <summary>
        /// Keep LastUpdateUTime together with List for the tiStage that was sent.
        /// </summary>
        public int LastUpdateUTime;
        public EcoSysProtInfo[] List;
    }
}
