// Stand-in for NGUI: the widgets the scripts set. A widget only holds what it shows (text,
// sprite name, texture, colour); UIButton runs its onClick list when clicked while enabled (a
// click is SendMessage("OnClick")); UIGrid and UIScrollView only mark their objects; UICamera
// keeps the input scheme.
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
