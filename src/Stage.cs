using UnityEngine;

/// <summary>
/// The play scene's stage: the stage row of the stage the lobby chose.
/// </summary>
public class Stage : MonoBehaviour
{
	public static Stage current = null;

	public Table.delta_T_Stage.Data stageTableData;

	void Awake()
	{
		current = this;
		stageTableData = kSingletonPersistent<TableManager>.Instance.stage.GetData((uint)Global.playStageIndex);
	}

	void OnDestroy()
	{
		if (current == this)
		{
			current = null;
		}
	}
}
