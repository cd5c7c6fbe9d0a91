using UnityEngine;
using Delta.Protocol;

/// <summary>
/// One row of the catcher list popup: which catcher it is and what state it is in.
/// </summary>
public class UI_CatcherListItem : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel stateLabel;

	[HideInInspector] public CatcherInfo.eType catcherType;
	[HideInInspector] public int normalPointIndex;

	/// <summary>
	/// Shows the row: no catcher (info null), ready (not started), in progress or finished.
	/// normalPointIndex names a normal row's point and is 0 for the others.
	/// </summary>
	public void SetItemByCatcherListPopup(CatcherInfo.eType type, CatcherInfo info, int normalPointIndex)
	{
		this.catcherType = type;
		this.normalPointIndex = normalPointIndex;

		TableManager tables = kSingletonPersistent<TableManager>.Instance;
		Util_NGUI.Label_SetText(nameLabel, (type == CatcherInfo.eType.Normal) ? tables.GetLanguageString(27530, normalPointIndex) : tables.GetLanguageString(27530 + (int)type));

		int stateId = 27534;
		if (null != info)
		{
			if (info.stTime <= 0 || info.fiTime <= 0)
			{
				stateId = 27535;
			}
			else if (TimeUtility.FromUnixTimeToDateTime(info.fiTime) > System.DateTime.UtcNow)
			{
				stateId = 27536;
			}
			else
			{
				stateId = 27537;
			}
		}
		Util_NGUI.Label_SetText(stateLabel, tables.GetLanguageString(stateId));
	}
}
