using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 낚시 뽑기
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GachaUse")]
    [IgnoreParsingError]
    public class GachaUseReq : ReqHeader
    {
        /// <summary>
        /// 가챠 종류
        /// </summary>
        public enum eMachine
        {
            /// <summary>
            /// Numbering starts at 1, so 0 in Machine matches no value.
            /// </summary>
            Normal = 1, // 일반
            Special, // 스페셜
            AdFree // 광고뽑기
        }

        /// <summary>
        /// 가격 종류
        /// </summary>
        public enum ePriceType
        {
            /// <summary>
            /// This also starts at 1: Free 1, Key 2, Gold 3, Cash 4.
            /// </summary>
            Free = 1, // 무료
            Key, // 열쇠
            Gold, // 골드
            Cash, // 캐쉬
        }

        /// <summary>
        /// 버튼 종류
        /// </summary>
        public enum eButton
        {
            /// <summary>
            /// Values run from 1 to 4: OneTime 1, FiveTimes 2, FreeNormal 3, SepcialNormal 4.
            /// </summary>
            OneTime = 1, // 1회 뽑기
            FiveTimes, // 5회 뽑기
            FreeNormal, // 무료 뽑기
            SepcialNormal, // 무료 뽑기
        }

        /// <summary>
        /// These are sent as ints, so cast the enums, e.g. (int)eMachine.Special is 2.
        /// </summary>
        public int Machine; // eMachine
        public int Button; // eButton
        public int PriceType; // ePriceType
    }
    
    public class GachaUseRes
    {
        public class GetItemDisplayInfo
        {
            /// <summary>
            /// All three default to 0 when a display entry omits them.
            /// </summary>
            public int tiItem = 0;
            public int Stack = 0;
            public int Grade = 0;
        }
        
        public GetItemDisplayInfo[] GetItemForDisplay;
        public Item[] GetItem;
        /// <summary>
        /// The gains come as uint arrays, while the balances Gold and Cash below are nullable ints.
        /// </summary>
        public uint[] GetGold;
        public uint[] GetCash;
        public uint[] GetEco;
        public uint[] GetNormalPowder;
        public uint[] GetGoldPowder;
        public int? Gold { get; set; }
        public int? Cash { get; set; }

        public int? AdFreeOpenNextUnixTime{get;set;}
        public int? AdTodayRewardCount{get;set;}
        public int? NormalFreeOpenNextUnixTime { get; set; }
        public int? SpecialFreeOpenNextUnixTime { get; set; }
        public int? GoldKey { get; set; }
    }
}
