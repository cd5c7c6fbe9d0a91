/*
 * The Cash2Gold request carries the Cash amount to exchange, and its response returns the
 * resulting Cash and Gold values.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 캐쉬를 금화로 환전한다.
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("Cash2Gold")]
    [IgnoreParsingError]
    public class Cash2GoldReq : ReqHeader
    { 
        public int Cash { get; set; }
    }

    public class Cash2GoldRes
    {
        public int Cash { get; set; }
        public int Gold { get; set; }
    }
}
