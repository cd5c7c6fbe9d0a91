using UnityEngine;
using Table;

/// <summary>
/// Holds the game's tables, read from Resources/Table when the manager is made.
/// </summary>
public class TableManager : kSingletonPersistent<TableManager>
{
	public delta_T_Language language = new delta_T_Language();
	public delta_T_Item item = new delta_T_Item();
	public delta_T_Contest contest = new delta_T_Contest();
	public delta_T_ContestReward contestReward = new delta_T_ContestReward();
	public delta_T_Fish fish = new delta_T_Fish();
	public delta_T_FishBook fishBook = new delta_T_FishBook();
	public delta_T_Sound sound = new delta_T_Sound();
	public delta_T_PlayInfo playInfo = new delta_T_PlayInfo();
	public delta_T_FormulaValue formulaValue = new delta_T_FormulaValue();
	public delta_T_FishingLine fishingLine = new delta_T_FishingLine();
	public delta_T_FishingRod fishingRod = new delta_T_FishingRod();
	public delta_T_Stage stage = new delta_T_Stage();
	public delta_T_LandingTension landingTension = new delta_T_LandingTension();

	/// <summary>
	/// The text with this id, its places filled from args. A missing id gives the id in brackets.
	/// </summary>
	public string GetLanguageString(int id, params object[] args)
	{
		delta_T_Language.Data data = language.GetData((uint)id);
		if (data == null)
		{
			Debug.LogWarning("No language string " + id);
			return "[" + id + "]";
		}
		return string.Format(data.Text, args);
	}
}
