/*
 * Pairs an empty CatcherInfo request with a response giving UpdateUTime, IntervalSec, the
 * CatcherInfo list and an optional TodayFreeOpenCount.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐쳐 목록을 요청한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CatcherInfo")]
    [IgnoreParsingError]
    public class CatcherInfoReq : ReqHeader
    {
    }

    public class CatcherInfoRes
    {
        /// <summary>
        /// Both start at 0, so an omitted value reads as zero, while the nullable
        /// TodayFreeOpenCount reads as null.
        /// </summary>
        public int UpdateUTime = 0;
        public int IntervalSec = 0;
        public CatcherInfo[] List;
        public int? TodayFreeOpenCount { get; set; }
    }
}
