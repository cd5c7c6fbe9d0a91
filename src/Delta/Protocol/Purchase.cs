/*
 * IAP_PurchaseInfo bundles a price with receipt, currency, platform, os and transaction strings.
 * PurchaseReq sends it under the Purchase action with an optional Type and tiIndex and is tagged
 * EscapeDataString. PurchaseRes returns an optional PackageInfo together with nullable Cash and
 * VIP values.
 */
using EscapeDataString = Delta.Net.EscapeDataStringAttribute;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    public class IAP_PurchaseInfo
    {
        public double price;
        /// <summary>
        /// Every string field in this class starts empty instead of null.
        /// </summary>
        public string receiptPayload = string.Empty;
        public string currency = string.Empty;
        public string platform = string.Empty;
        public string os = string.Empty;
        public string transaction_id = string.Empty;
    }

    /// <summary>
    /// 인앱 결제
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("Purchase")]
    [EscapeDataString]
    public class PurchaseReq : ReqHeader
    {
        /// <summary>
        /// Values run from 0 to 2. Type is a nullable int, so the value is sent as a number and can
        /// be omitted.
        /// </summary>
        public enum ePurchaseType
        {
            CashCarge = 0,
            LevelUpDiscount = 1,
            PackageBuy = 2
        }

        public IAP_PurchaseInfo purchase { get; set; }
        public int? Type;
        public int? tiIndex;
    }

    public class PurchaseRes
    {
        // 패키지 구매 시, 용도: 이펙트 출력, 함께 충전된 캐쉬량 계산
        // 패키지 구매가 아닐 시, Null
        public PackageInfo PackageInfo;

        public int? Cash;
        public int? VipExp;
        public int? VipLevel;
    }
}
