/*
 * The FriendInvite request sends friend ids in friends_fbid. The response returns Data entries,
 * each pairing an fbid with an UpdateUTime.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("FriendInvite")]
    [IgnoreParsingError]
    public class FriendInviteReq : ReqHeader
    {
        public string[] friends_fbid{get;set;}
    }

    public class FriendInviteRes
    {
        public class Data
        {
            public string fbid{ get; set; }
            public int UpdateUTime { get; set; }
        }

        public Data[] Info{get;set;}
    }
}
