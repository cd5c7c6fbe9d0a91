namespace Delta.Protocol
{
    /// <summary>
    /// The base of every request. Its attributes tell the transport the server ([ServerType] or
    /// [Server]), the action ([Action]) and how to treat the strings and the answer.
    /// </summary>
    public class ReqHeader
    {
    }
}
