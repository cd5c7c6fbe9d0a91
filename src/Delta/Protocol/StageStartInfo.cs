/*
 * The StageStartInfo request sends a DayNightStartUTime value, and its response declares no
 * fields.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("StageStartInfo")]
    [IgnoreParsingError]
    public class StageStartInfoReq : ReqHeader
    {
        public int DayNightStartUTime;
    }

    public class StageStartInfoRes
    {
    }
}
