using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// One of the player's items: its item table row (TableIndex) and what that row says.
    /// </summary>
    public class Item
    {
        public uint TableIndex;

        [JsonIgnore]
        public Table.delta_T_Item.Data itemTableData
        {
            get { return kSingletonPersistent<TableManager>.Instance.item.GetData(TableIndex); }
        }
    }
}
