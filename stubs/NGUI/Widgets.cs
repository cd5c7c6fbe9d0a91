// Stand-in for NGUI: the widgets the scripts set. A widget only holds what it shows (text,
// sprite name, texture, colour); UIButton runs its onClick list when clicked while enabled (a
// click is SendMessage("OnClick")); UIGrid lays its children out in a column when asked;
// UIScrollView only marks its object; UICamera keeps the input scheme.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled = true;

    void OnClick()
    {
        if (isEnabled)
            EventDelegate.Execute(onClick);
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 200f;
    public bool repositionNow;

    /// <summary>Once asked, lays the children out one cell below another, in child order.</summary>
    void Update()
    {
        if (!repositionNow)
            return;
        repositionNow = false;
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(0f, -cellHeight * i, 0f);
    }
}

public class UIScrollView : MonoBehaviour
{
}

/// <summary>NGUI's event camera; only the input scheme in use (mouse, touch or controller).</summary>
public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    public static ControlScheme currentScheme = ControlScheme.Mouse;
}
