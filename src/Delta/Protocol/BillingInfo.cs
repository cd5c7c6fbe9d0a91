/*
 * Pairs an empty BillingInfo request with a response whose BaseKey string starts empty rather than
 * null.
 */
namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("BillingInfo")]
    public class BillingInfoReq : ReqHeader
    { }

    public class BillingInfoRes
    {
        public string BaseKey = string.Empty;
    }
}
