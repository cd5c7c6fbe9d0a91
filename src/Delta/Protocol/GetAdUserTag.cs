/*
 * The GetAdUserTag request can name a Type taken from eType, and the response returns a userTag
 * string.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 광고 서버 셋팅에 필요한 추가 데이터 획득
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GetAdUserTag")]
    [IgnoreParsingError]
    public class GetAdUserTagReq : ReqHeader
    {
        /// <summary>
        /// Members are numbered explicitly from 0 to 11. The request stores the chosen value as a
        /// plain int in Type, so renumbering a member changes the number that is sent.
        /// </summary>
        public enum eType
        {
            LoginAdditionReward = 0,
            GoldCharge = 1,
            EcoCharge = 2,
            CashCharge = 3,
            StaminaCharge = 4,
            LandingRetry = 5,
            Cacher_Open = 6,
            Cacher_ReduceTime = 7,
            TreasureBoxOpen = 8,
            ItemProduction_ReduceTime = 9,
            ItemComposition_ReduceTime = 10,
            ContestResult_AdditionReward = 11,
        }

        /// <summary>
        /// Starts null, so the request can be sent without any type.
        /// </summary>
        public int? Type = null;
    }

    public class GetAdUserTagRes
    {
        public string userTag;
    }
}
