using System;

namespace Delta.Protocol
{
    /// <summary>
    /// An answer that does not wholly parse still succeeds, with the members that did parse.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class IgnoreParsingErrorAttribute : Attribute
    {
    }
}
