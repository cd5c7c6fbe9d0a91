/*
 * Pairs an empty RankingSeasonInfo request with a response that wraps one RankingSeasonInfo object
 * in Info.
 */
namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("RankingSeasonInfo")]
    [IgnoreParsingError]
    public class RankingSeasonInfoReq : ReqHeader
    { }

    public class RankingSeasonInfoRes
    {
        public RankingSeasonInfo Info;
    }
}
