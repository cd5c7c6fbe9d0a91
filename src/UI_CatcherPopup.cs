/*
 * Fills a catcher point's popup: the title label gets language string 27538 with the point's index
 * and table id as arguments, and the state label gets one of three strings chosen by the point's
 * state, 27535 for any state other than State_Ing or State_Finish.
 */
using UnityEngine;

/// <summary>
/// The detail popup of one catcher point.
/// </summary>
public class UI_CatcherPopup : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel stateLabel;

	public void Set(UI_CatcherPoint.eCatcherPointState state, int idx, int tableId)
	{
		TableManager tables = kSingletonPersistent<TableManager>.Instance;
		Util_NGUI.Label_SetText(titleLabel, tables.GetLanguageString(27538, idx, tableId));

		int stateId = 27535;
		if (state == UI_CatcherPoint.eCatcherPointState.State_Ing)
		{
			stateId = 27536;
		}
		else if (state == UI_CatcherPoint.eCatcherPointState.State_Finish)
		{
			stateId = 27537;
		}
		Util_NGUI.Label_SetText(stateLabel, tables.GetLanguageString(stateId));
	}
}
