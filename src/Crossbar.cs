/*
 * Keeps this UI object over a world-space target every frame by projecting the target through the
 * world camera into the UI camera, then adding a fixed local offset.
 */
using UnityEngine;

public class Crossbar : MonoBehaviour
{
	#region MemberVariables

	public Transform worldTarget = null;

	public Camera uiCamera = null;
	public Camera worldCamera = null;

	public Vector3 offsetPosition = Vector3.zero;

	#endregion

	#region Methods

	void UpdatePosition()
	{
		if (null != worldTarget && null != worldCamera && null != uiCamera)
		{
			NGUIMath.OverlayPosition(transform, worldTarget.position, worldCamera, uiCamera);
			transform.localPosition += offsetPosition;
		}
	}

	#endregion

	#region MonobehaviourMethods

	void Start()
	{
	}

	void Update()
	{
		UpdatePosition();
	}

	#endregion
}
