using UnityEngine;

/// <summary>
/// An item's icon and count.
/// </summary>
public class UI_Item : MonoBehaviour
{
	public UISprite iconSprite;
	public UILabel countLabel;

	/// <summary>
	/// item is the player's own item when there is one (null for a reward).
	/// </summary>
	public void SetItem(uint itemTableIndex, Delta.Protocol.Item item, int count)
	{
		Table.delta_T_Item.Data data = kSingletonPersistent<TableManager>.Instance.item.GetData(itemTableIndex);
		if (null != iconSprite)
		{
			iconSprite.spriteName = (null != data) ? data.IconName : string.Empty;
		}
		Util_NGUI.Label_SetText(countLabel, "x" + UIUtility.ToStringWithComma(count));
	}
}
