/*
 * Request sent under the AchievementReward action that carries one integer Type to the game
 * server.
 */
using Newtonsoft.Json;

namespace Delta.Protocol
{
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("AchievementReward")]
    [IgnoreParsingError]
    public class AchievementRewardReq : ReqHeader
    {
        public int Type;
    }
}
