using UnityEngine;

/// <summary>
/// Marks a UI object whose tweens play when it is shown.
/// </summary>
public class kUITweenPlayer : MonoBehaviour
{
}
