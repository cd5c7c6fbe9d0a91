using UnityEngine;

namespace Delta.Protocol
{
    /// <summary>
    /// 양어장을 비운다
    /// </summary>
    public class PondFreeRes
    {
        // TotalEco는 더하기 전 값이다
        public int Eco;
        /// <summary>
        /// TotalEco is the balance before this reply's Eco is added, e.g. TotalEco 500 and Eco 20
        /// give 520.
        /// </summary>
        public int TotalEco;
        public int Pond1_FishCount;

        // 업적정보 - 고기
        public AchievementBriefInfo[] AchList;

        // 미션 완료 정보
        public MissionCompleteInfo missionCompleted;
    }
}
