/*
 * TutInfo records a tutorial index and an integer Value, and three actions use it. TutSkip sends a
 * tiIndex and gets one TutInfo back. TutCompleted sends tiIndex and reset and gets back the index
 * with a RewardInfo. TutInfo sends nothing extra and returns a TutInfo array. None of these
 * requests carries the IgnoreParsingError attribute.
 */
using System;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    public class TutInfo
    {
        /// <summary>
        /// Only -1 and 1 are named here. Value is stored as a plain int rather than as this enum.
        /// </summary>
        public enum eValue
        {
            Skip = -1,
            Completed = 1
        }
        public int tiIndex { get; set; }
        public int Value { get; set; }
    }

    /// <summary>
    /// 튜토리얼을 스킵한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("TutSkip")]
    public class TutSkipReq : ReqHeader
    {
        public int tiIndex { get; set; }
    }

    public class TutSkipRes
    {
        public TutInfo Info { get; set; }
    }

    /// <summary>
    /// 튜토리얼 지점을 완료, 보상 획득
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("TutCompleted")]
    public class TutCompletedReq : ReqHeader
    {
        public int tiIndex { get; set; }
        public int reset { get; set; }
    }

    public class TutCompletedRes
    {
        public int tiIndex;
        public RewardInfo reward;
    }

    /// <summary>
    /// 튜토리얼
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("TutInfo")]
    public class TutInfoReq : ReqHeader
    { }

    public class TutInfoRes
    {
        public TutInfo[] InfoList;
    }
}
