namespace Delta.Protocol
{
    /// <summary>
    /// The same as [ServerType], under the shorter name some requests use.
    /// </summary>
    public class ServerAttribute : ServerTypeAttribute
    {
        public ServerAttribute(Type type) : base(type)
        {
        }
    }
}
