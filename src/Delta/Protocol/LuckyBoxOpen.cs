/*
 * Pairs an empty LuckyBoxOpen request with a response that uses LuckyBoxItemInfo for item rewards
 * and unsigned integers for the other amounts.
 */
using System.Collections.Generic;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("LuckyBoxOpen")]
    [IgnoreParsingError]
    public class LuckyBoxOpenReq : ReqHeader
    {
    }

    public class LuckyBoxItemInfo
    {
        public int ItemTableIndex;
        public int Grade;
        public int Stack;
    }

    public class LuckyBoxOpenRes
    {
        /// <summary>
        /// This is the only array of item rewards. Bait and BoosterPlus each hold a single
        /// LuckyBoxItemInfo.
        /// </summary>
        public LuckyBoxItemInfo[] FishingRod;
        public uint GoldKey;
        public uint Gold;
        public LuckyBoxItemInfo Bait;
        public uint Eco;
        public uint TuningOil;
        public LuckyBoxItemInfo BoosterPlus;
        public uint Cash;
        public uint UserCash;
    }
}
