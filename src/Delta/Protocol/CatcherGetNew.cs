/*
 * The CatcherGetNew request sends Type and IsFree integers. The response returns UpdateUTime, a
 * CatcherInfo array, and nullable Cash and TodayFreeOpenCount values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐쳐를 지정된 개수만큼 생성한다
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CatcherGetNew")]
    [IgnoreParsingError]
    public class CatcherGetNewReq : ReqHeader
    {
        public int Type;
        public int IsFree;
    }

    public class CatcherGetNewRes
    {
        public int UpdateUTime;
        public CatcherInfo[] List;
        /// <summary>
        /// Nullable, so a response without Cash can be told apart from a zero balance.
        /// </summary>
        public int? Cash;
        public int? TodayFreeOpenCount { get; set; }
    }
}
