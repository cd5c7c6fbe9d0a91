// Stand-in for NGUI: NGUIMath.OverlayPosition puts a UI object over a world position: the world
// camera's viewport point, seen through the UI camera, in the object's parent space.
using UnityEngine;

public static class NGUIMath
{
    public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
    {
        Vector3 viewport = worldCam.WorldToViewportPoint(worldPos);
        Vector3 uiWorld = myCam.ViewportToWorldPoint(viewport);
        trans.localPosition = trans.parent != null ? trans.parent.InverseTransformPoint(uiWorld) : uiWorld;
    }
}
