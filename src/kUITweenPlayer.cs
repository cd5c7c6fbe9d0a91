using UnityEngine;

/// <summary>
/// Marks a UI object whose tweens play when it is shown; the catcher point keeps a reference to
/// its own and calls nothing on it.
/// </summary>
public class kUITweenPlayer : MonoBehaviour
{
}
