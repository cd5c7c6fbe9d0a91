using System.Collections.Generic;

namespace Delta.Protocol
{
    /// <summary>
    /// 미완료 주문 목록 요청
    /// 매퍼용도로서 스모크 테스트 때 사용
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("IncompletePurchaseList")]
    [IgnoreParsingError]
    public class IncompletePurchaseListReq : ReqHeader
    {
    }

    public class IncompletePurchaseListRes
    {
        public class Info
        {
            public string PurchaseKey;
        }

        /// <summary>
        /// Each Info holds only a PurchaseKey, the same kind of key GetPurchaseKeyRes carries.
        /// </summary>
        public Info[] List;
    }
}
