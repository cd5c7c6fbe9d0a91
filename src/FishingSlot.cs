using Delta.Protocol;
using Table;

/// <summary>
/// The gear set for fishing: the first item of each kind among the player's items.
/// </summary>
public class FishingSlot
{
	public Item rod;
	public Item line;
	public Item bait;
	public Item hook;
	public Item bob;
	public Item chemi;

	public void ItemClassifyInBag()
	{
		rod = line = bait = hook = bob = chemi = null;
		foreach (Item item in Global.myInventory.items)
		{
			if (null == item.itemTableData)
			{
				continue;
			}
			switch ((delta_T_Item.eType)item.itemTableData.ItemType)
			{
			case delta_T_Item.eType.FishingRod:		rod = rod ?? item;		break;
			case delta_T_Item.eType.FishingLine:	line = line ?? item;	break;
			case delta_T_Item.eType.Bait:			bait = bait ?? item;	break;
			case delta_T_Item.eType.Hook:			hook = hook ?? item;	break;
			case delta_T_Item.eType.Bob:			bob = bob ?? item;		break;
			case delta_T_Item.eType.Chemi:			chemi = chemi ?? item;	break;
			}
		}
	}

	/// <summary>
	/// Fishing needs a rod, a line and bait.
	/// </summary>
	public bool CheckPlayEquipments()
	{
		if (null != rod && null != line && null != bait)
		{
			return true;
		}
		UnityEngine.Debug.LogWarning(string.Format("Cannot fish: {0}{1}{2}", null == rod ? "no rod " : "", null == line ? "no line " : "", null == bait ? "no bait" : ""));
		return false;
	}
}
