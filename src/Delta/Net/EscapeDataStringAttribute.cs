using System;

namespace Delta.Net
{
    /// <summary>
    /// Every string in the request is sent escaped as a URI data string ("a b" as "a%20b").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EscapeDataStringAttribute : Attribute
    {
    }
}
