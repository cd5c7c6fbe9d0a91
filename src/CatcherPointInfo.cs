using UnityEngine;

/// <summary>
/// A catcher point on the map, keyed by its catcher table index. It registers itself with the
/// catcher manager and shows its catcher through a UI_CatcherPoint made from its prefab.
/// </summary>
public class CatcherPointInfo : MonoBehaviour
{
	public int catcherTableIndex;
	public string uiCatcherPointPrefabName = "UI/UI_CatcherPoint";

	UI_CatcherPoint uiCatcherPoint;

	void Awake()
	{
		kSingletonPersistent<CatcherDataManager>.Instance.AddCatcherPoint(catcherTableIndex, this);
	}

	/// <summary>
	/// Makes the point's UI the first time, then points it at this catcher.
	/// </summary>
	public void CreateCatcherPointUi(Delta.Protocol.CatcherInfo info)
	{
		if (null == uiCatcherPoint)
		{
			GameObject go = ResourcesManager.Instantiate(uiCatcherPointPrefabName);
			if (null == go)
			{
				return;
			}
			go.transform.SetParent(transform);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			uiCatcherPoint = go.GetComponent<UI_CatcherPoint>();
		}

		uiCatcherPoint.CatcherIdx = info.idx;
		uiCatcherPoint.CatcherTableID = (uint)info.tiCatcher;
	}

	public void SetCatcherState(UI_CatcherPoint.eCatcherPointState state)
	{
		if (null != uiCatcherPoint)
		{
			uiCatcherPoint.SetState(state);
		}
	}

	public void SetFinishTime(int secondTime)
	{
		if (null != uiCatcherPoint)
		{
			uiCatcherPoint.SetFinishTime(secondTime);
		}
	}

	public void ShowCatcherStartEffect()
	{
		if (null != uiCatcherPoint)
		{
			uiCatcherPoint.ShowCatcherStartEffect();
		}
	}

	/// <summary>
	/// Selecting the point does what tapping it does.
	/// </summary>
	public void SelectCatcherPoint()
	{
		if (null != uiCatcherPoint)
		{
			uiCatcherPoint.OnClick_CatcherPoint();
		}
	}
}
