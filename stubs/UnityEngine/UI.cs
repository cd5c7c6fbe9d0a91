// Stand-in for the Unity engine's UI module (namespace UnityEngine.UI): the landing tip popup's
// file imports it and calls nothing in it.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
    }
}
