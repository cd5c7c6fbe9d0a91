/*
 * The SetOption request sends optional notification and profile settings plus a PushId, and the
 * response returns the same four nullable settings.
 */
using EscapeDataString = Delta.Net.EscapeDataStringAttribute;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("SetOption")]
    [EscapeDataString]
    [IgnoreParsingError]
    public class SetOptionReq : ReqHeader
    {
        /// <summary>
        /// Null by default, so a setting left unassigned can be told apart from 0, while PushId
        /// starts as an empty string.
        /// </summary>
        public int? showProfile = null;
        public int? isNotiPush = null;
        public int? isNotiAds = null;
        public int? isNotiNightAds = null;
        public string PushId = string.Empty;
    }
    
    public class SetOptionRes
    {
        public int? showProfile = null;
        public int? isNotiPush = null;
        public int? isNotiAds = null;
        public int? isNotiNightAds = null;
    }
}
