using System;

namespace Delta.Protocol
{
    /// <summary>
    /// The action a request is sent as: the transport posts it to &lt;server&gt;/&lt;name&gt;.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public readonly string name;

        public ActionAttribute(string name)
        {
            this.name = name;
        }
    }
}
