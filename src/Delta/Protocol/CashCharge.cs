using EscapeDataString = Delta.Net.EscapeDataStringAttribute;

namespace Delta.Protocol
{
    /// <summary>
    /// The string fields start empty rather than null, so unset ones serialize as empty strings.
    /// </summary>
    public class PurchaseInfo
    {
        // 구매 일시
        public long purchaseTime;
        // 결제 상태
        public int purchaseState;
        // 결제가
        public double price;
        // 결제 주문번호
        public string orderId = string.Empty;
        // 가맹점 패키지 이름
        public string packageName = string.Empty;
        // 결제 상품번호
        public string productId = string.Empty;
        // 개발자가 별도 보낸 문자
        public string developerPayload = string.Empty;
        // 서버 검증 시 사용
        public string purchaseToken = string.Empty;
        // 서버 검증 시 사용
        public string signature = string.Empty;
        // 통화단위
        public string currency = string.Empty;
        // 플랫폼
        public string platform = string.Empty;
        // OS 타입
        public string os = string.Empty;
    }

    /// <summary>
    /// 캐쉬를 충전한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("CashCharge")]
    [EscapeDataString]
    public class CashChargeReq : ReqHeader
    {
        public enum eChargeType
        {
            /// <summary>
            /// Type below holds these as an int. Per its comment, an unset Type is treated as 0,
            /// which is CashCarge.
            /// </summary>
            CashCarge = 0,
            LevelUpDiscount = 1
        }

        /// <summary>
        /// purchase is null until set, and the strings inside it default to empty.
        /// </summary>
        public PurchaseInfo purchase { get; set; }
        public int Type; // 0: 캐쉬충전, 1: 레벨업 할인. eChargeType. 미전달시 0으로 처리
        public int tiIndex;
        public int IsFree;
    }

    public class CashChargeRes
    {
        /// <summary>
        /// Cash is a plain int and reads 0 if omitted. The VIP fields are nullable.
        /// </summary>
        public int Cash;
        public int? VipExp;
        public int? VipLevel;

        public int? FreeOpenNextUnixTime { get; set; }
        public int? FreeRewardTodayCount { get; set; }
    }
}
