using System;

namespace Delta.Protocol
{
    /// <summary>
    /// 상점 정보를 요청한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("ShopInfo")]
    [IgnoreParsingError]
    public class ShopInfoReq : ReqHeader
    { }

    public class ShopInfoRes
    {
        /// <summary>
        /// Both are arrays of second values, and the server sets their length and order.
        /// </summary>
        public int[] NormalShop_AutoUpdateSecTime;
        public int[] VIPShop_OpenSecTimeList;
        public LiveEvent_ItemBuy liveEventItemBuy { get; set; }
    }

    /// <summary>
    /// 시간제한
    /// </summary>
    public class LiveEvent_ItemBuy
    {
        /// <summary>
        /// ShopType and ItemType are arrays, so one event can cover several shops and item kinds.
        /// </summary>
        public int[] ShopType { get; set; }
        public int[] ItemType { get; set; }
        public int StartUTime { get; set; }
        public int FinishUTime { get; set; }
        public float StackFactor { get; set; }
    }

    /// <summary>
    /// 상점 목록을 요청한다.
    /// 갱신 체크 시간은 서버의 db 마지막 수정 시간으로 한다(플레이어 갱싱 시간이 아님)
    /// -- 일치하지 않으면 그 때 갱신 목록을 요청한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("ShopList")]
    [IgnoreParsingError]
    public class ShopListReq : ReqHeader
    {
        /// <summary>
        /// ShopType selects which shop's list comes back.
        /// </summary>
        public int ShopType { get; set; }
    }

    public class ShopListRes
    {
        /// <summary>
        /// Store this value. Later list checks compare against it to decide whether to fetch a
        /// fresh list.
        /// </summary>
        public int LastUpdateUTime { get; set; }
        public ShopItem[] Items { get; set; }
        public LiveEvent_ItemBuy liveEventItemBuy { get; set; }
    }

    /// <summary>
    /// 상점 물품을 재구매 한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("ShopRefresh")]
    [IgnoreParsingError]
    public class ShopRefreshReq : ReqHeader
    {
        public int ShopType { get; set; }
    }

    public class ShopRefreshRes
    {
        /// <summary>
        /// LastUpdateUTime and ShopRefreshCount are 0 when the reply leaves them out.
        /// </summary>
        public int LastUpdateUTime = 0;
        public int ShopRefreshCount = 0;
        public int Cash;
        public ShopItem[] Items { get; set; }
    }
}
