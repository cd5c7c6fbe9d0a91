/*
 * The GetPurchaseKey request sends Type and UserLevel, and the response returns a PurchaseKey
 * string.
 */
namespace Delta.Protocol
{
    /// <summary>
    /// PurchaseKey 요청
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("GetPurchaseKey")]
    [IgnoreParsingError]
    public class GetPurchaseKeyReq : ReqHeader
    {
        public enum eType
        {
            AllProductsAndExcludeLevelUp = 0,
            LevelUp = 1
        }

        /// <summary>
        /// Type defaults to 0, which matches AllProductsAndExcludeLevelUp in eType, and UserLevel
        /// defaults to 1.
        /// </summary>
        public int Type = 0;
        public int UserLevel = 1;
    }

    public class GetPurchaseKeyRes
    {
        public string PurchaseKey;
    }
}
