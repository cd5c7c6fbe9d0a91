using UnityEngine;

/// <summary>
/// The fish book's popup about one fish: its name and picture.
/// </summary>
public class UI_FishBookInfo : MonoBehaviour
{
	public UILabel nameLabel;
	public UITexture iconTexture;

	public void SetFishInfo(uint fishIndex)
	{
		Table.delta_T_Fish.Data data = kSingletonPersistent<TableManager>.Instance.fish.GetData(fishIndex);
		if (null != data)
		{
			Util_NGUI.Label_SetText(nameLabel, kSingletonPersistent<TableManager>.Instance.GetLanguageString(data.FishNameTableId));
			Util_NGUI.SetTexture(iconTexture, data.IconImageName);
		}
	}
}
