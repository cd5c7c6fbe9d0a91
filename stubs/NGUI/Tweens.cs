// Stand-in for NGUI: tweens that play. A tween runs from its start to its end over duration
// seconds of game time, a step each Update, and runs its onFinished list when it gets there.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float factor;
    bool playing;

    protected abstract void Apply(float t);

    public void ResetToBeginning()
    {
        factor = 0f;
        Apply(0f);
    }

    public void PlayForward()
    {
        playing = true;
        if (duration <= 0f)
            Step(1f);
    }

    void Update()
    {
        if (playing)
            Step(Time.deltaTime / duration);
    }

    void Step(float delta)
    {
        factor = Mathf.Lerp(0f, 1f, factor + delta);
        Apply(factor);
        if (factor >= 1f)
        {
            playing = false;
            EventDelegate.Execute(onFinished);
        }
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(float t)
    {
        transform.localScale = new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float t)
    {
        transform.localPosition = new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void Apply(float t)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
            widget.color = new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
    }

    /// <summary>Tweens the object's widget colour to the given one; a zero duration sets it at once.</summary>
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget != null ? widget.color : color;
        tween.to = color;
        tween.duration = duration;
        tween.ResetToBeginning();
        tween.PlayForward();
        return tween;
    }
}
