// Stand-in for the analytics SDK behind ValuePotionManager: TrackEvent records the event and logs
// it; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class ValuePotionManager
{
    public static readonly List<string> trackedEvents = new List<string>();

    public static void TrackEvent(string category, string action, string label, double value)
    {
        string line = string.Format("{0}/{1}/{2}/{3}", category, action, label, value);
        trackedEvents.Add(line);
        Debug.Log("[ValuePotion] " + line);
    }
}
