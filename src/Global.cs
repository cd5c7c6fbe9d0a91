/// <summary>
/// The player's data for the whole game, filled from the server's answers.
/// </summary>
public static class Global
{
	public static Account account = new Account();
	public static Inventory myInventory = new Inventory();
}
