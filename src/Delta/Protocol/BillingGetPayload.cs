/*
 * Pairs an empty BillingGetPayload request with a response holding one payload string.
 */
namespace Delta.Protocol
{
    /// <summary>
    /// Payload 정보 요청
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("BillingGetPayload")]
    public class BillingGetPayloadReq : ReqHeader
    { }

    public class BillingGetPayloadRes
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string payload = string.Empty;
    }
}
