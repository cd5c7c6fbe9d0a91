using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 아이템 배치 지정
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("ItemPosition")]
    [IgnoreParsingError]
    public class ItemPositionReq : ReqHeader
    {
        // 아이템 고유키
        public long uidItem { get; set; }

        // ToBag이 1이면 창고로, 0이면 가방으로 넣는다
        public int ToBag { get; set; }

        // uidSwitchItem != 0일 경우 서로 위치를 바꾼다
        public long uidSwitchItem { get; set; }
    }

    public class ItemPositionRes
    {
        /// <summary>
        /// The same Items array comes back whether or not uidSwitchItem was set. There is no
        /// separate field for the switched item.
        /// </summary>
        public Item[] Items { get; set; }

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
