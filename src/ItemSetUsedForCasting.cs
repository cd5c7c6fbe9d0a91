using Delta.Protocol;

/// <summary>
/// The items a cast used, each the player's own item or null.
/// </summary>
public class ItemSetUsedForCasting
{
	public Item bait;
	public Item bob;
	public Item chemi;
	public Item hook;
	public Item line;
}
