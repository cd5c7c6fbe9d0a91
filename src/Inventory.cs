using System.Collections.Generic;
using Delta.Protocol;
using Table;

/// <summary>
/// The player's items as the server listed them.
/// </summary>
public class Inventory
{
	public List<Item> items = new List<Item>();

	public void SetItems(Item[] list)
	{
		items.Clear();
		if (list != null)
		{
			items.AddRange(list);
		}
	}

	/// <summary>
	/// The player's catcher item, or null when there is none.
	/// </summary>
	public Item catcherItem
	{
		get { return items.Find(i => i.itemTableData != null && i.itemTableData.ItemType == (int)delta_T_Item.eType.Catcher); }
	}

	/// <summary>
	/// The line set in the fishing slot, or null.
	/// </summary>
	public Item GetFishingLineInSlot()
	{
		return Global.fishingSlot.line;
	}
}
