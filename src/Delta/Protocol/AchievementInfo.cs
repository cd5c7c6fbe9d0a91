/*
 * Pairs an empty request, tagged for the game server under the AchievementInfo action, with a
 * response carrying an array of AchievementInfo entries.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Delta.Protocol
{
    /// <summary>
    /// 칭호 정보 요청
    /// </summary>
    [Server(ServerTypeAttribute.Type.Game)]
    [Action("AchievementInfo")]
    [IgnoreParsingError]
    public class AchievementInfoReq : ReqHeader
    { }

    public class AchievementInfoRes
    {
        /// <summary>
        /// Null unless the response supplies it, since no initial array is assigned.
        /// </summary>
        public AchievementInfo[] List;
    }
}
