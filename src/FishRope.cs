using UnityEngine;

/// <summary>
/// The line from the rod to the hooked fish, shown while the fish is.
/// </summary>
public class FishRope : MonoBehaviour
{
}
