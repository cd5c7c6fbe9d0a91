using System;

namespace Delta.Protocol
{
    /// <summary>
    /// Names the server a request goes to; the transport reads its address from the setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ServerTypeAttribute : Attribute
    {
        public enum Type
        {
            Game,
        }

        public readonly Type type;

        public ServerTypeAttribute(Type type)
        {
            this.type = type;
        }
    }
}
