/// <summary>
/// The player's data for the whole game, filled from the server's answers.
/// </summary>
public static class Global
{
	public static Account account = new Account();
	public static Inventory myInventory = new Inventory();
	public static FishingSlot fishingSlot = new FishingSlot();
	public static AccountPrefs accountPrefs = new AccountPrefs();

	// The last contest tier entered, so the same tier today is a re-entry.
	public static Delta.Protocol.ContestKey LastContestKey;

	// The stage the play scene opens, chosen in the lobby.
	public static int playStageIndex;
}
