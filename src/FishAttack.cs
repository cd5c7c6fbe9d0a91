/*
 * Damages whichever fish lies under an on-screen crosshair at a fixed interval. The crosshair's
 * NGUI local position is scaled by screen height over the UIRoot manual height, converted to a
 * screen point and cast from worldCam as a ray. Start launches a coroutine that loops forever,
 * raycasting and hitting the nearest Fish each pass and then waiting. Update repeats the same ray
 * math every frame only to feed the optional debug label and line renderer, and records the last
 * touch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FishAttack : MonoBehaviour
{
    public Fish fish = null;
    public float targetCrossbarRadius = 5;
    public float attackPerSecond = 1;
    public float attackDamage = 1;
    public Camera worldCam;
    public Camera uiCam;
    public Transform uiTargetCrossbar;
    public UIRoot uiRoot;
    public UILabel debugCrossbar;
    public LineRenderer debugLineRenderer;
    Vector2 lastTourchPoint = Vector2.zero;
    Vector3 adjustLocalPos = Vector3.zero;

    void Start()
    {
        StartCoroutine(Attack());
    }

    IEnumerator Attack()
    {
        while (true)
        {
            // The fish field only gates the attack. The damage goes to the nearest Fish the ray
            // hits, whatever the order of the hits.
            if (null != fish)
            {
                var screenRate = GetScreenRate();

                adjustLocalPos.x = uiTargetCrossbar.localPosition.x * screenRate;

                adjustLocalPos.y = uiTargetCrossbar.localPosition.y * screenRate;

                Ray ray = worldCam.ScreenPointToRay(Util_NGUI.ConvertNGUI2ScreenPoint(adjustLocalPos));

                RaycastHit[] hits = Physics.RaycastAll(ray, float.PositiveInfinity);

                if (hits.Length > 0)
                {
                    print("Hits something");
                    Fish hitFish = null;
                    float hitDistance = float.PositiveInfinity;
                    foreach (var hit in hits)
                    {
                        // Only a Fish component on the GameObject of hit.transform counts.
                        var hitCandidate = hit.transform.gameObject.GetComponent<Fish>();
                        if (null != hitCandidate && hit.distance < hitDistance)
                        {
                            hitFish = hitCandidate;
                            hitDistance = hit.distance;
                        }
                    }

                    if (null != hitFish)
                    {
                        print("Hits A FISH");
                        hitFish.SetDamage(attackDamage);
                    }
                }
                else
                {
                    print("NO Hit something");
                }
            }

            // The field is used as a wait in seconds, so 0.5 attacks twice a second.
            yield return new WaitForSeconds(attackPerSecond);
        }
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            lastTourchPoint = Input.touches[0].position;
        }

        var screenRate = GetScreenRate();

        adjustLocalPos.x = uiTargetCrossbar.localPosition.x * screenRate;

        adjustLocalPos.y = uiTargetCrossbar.localPosition.y * screenRate;

        Vector3 newScreenPos = Util_NGUI.ConvertNGUI2ScreenPoint(adjustLocalPos);
        Ray ray = worldCam.ScreenPointToRay(newScreenPos);

        if (null != debugCrossbar)
        {
            // Shows the local and screen positions, the screen size, the UIRoot and screen
            // heights, the scale factor and the last touch.
            debugCrossbar.text = string.Format("Target : Local({0}) ScreenPos({1}) Screen({3},{4}) multiplier({5}/{6}={2}) TouchPos({7})", adjustLocalPos.ToString(), newScreenPos.ToString(), screenRate, Screen.width, Screen.height, null != uiRoot ? uiRoot.manualHeight : Screen.height, Screen.height, lastTourchPoint.ToString());
        }
        if (null != debugLineRenderer)
        {
            debugLineRenderer.SetPosition(0, ray.origin);
            debugLineRenderer.SetPosition(1, ray.origin + ray.direction * 100.0f);
        }
    }

    public static Vector3 NguiPositionToScreenPosition(Vector3 nguiPosition)
    {
        float screenWidthHalf = Screen.width * 0.5f;
        float screenHeightHalf = Screen.height * 0.5f;

        // Shifts NGUI's center-origin coordinates by half the screen, e.g. (0,0) on 1920×1080
        // becomes (960,540).
        return new Vector3((nguiPosition.x + screenWidthHalf) / Screen.width * Screen.width, (nguiPosition.y + screenHeightHalf) / Screen.height * Screen.height, 0);
    }

    public float GetScreenRate()
    {
        // E.g. a 1080-pixel-high screen with manualHeight 720 gives 1.5, so a crosshair at local y
        // 100 maps to 150; with no UIRoot the rate is 1.
        return null != uiRoot ? (float)Screen.height / uiRoot.manualHeight : 1.0f;
    }
}
