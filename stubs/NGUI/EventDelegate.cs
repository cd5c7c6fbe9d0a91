// Stand-in for NGUI: EventDelegate, a callback that a widget's event list (a button's onClick, a
// tween's onFinished) runs; either a C# delegate or a method named on a target script.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        if (callback != null)
            callback();
        else if (target)
            Messages.Call(target, methodName, null);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
            d.Execute();
    }
}
