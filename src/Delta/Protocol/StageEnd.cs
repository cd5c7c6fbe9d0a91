/*
 * The StageEnd request names a stage by tiStage, and the response returns StageRankingInfo records
 * and a SeasonRakingPoint integer.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("StageEnd")]
    [IgnoreParsingError]
    public class StageEndReq : ReqHeader
    {
       
        public int tiStage { get; set; }

    }

    public class StageEndRes
    {

        public StageRankingInfo[] Records { get; set; }

        public int SeasonRakingPoint { get; set; }

    }
}
