using UnityEngine;

/// <summary>
/// 정보 얻기
/// </summary>
namespace Delta.Protocol
{
    /// <summary>
    /// Response wrapper carrying one VipInfo object for the player.
    /// </summary>
    public class VipInfoRes
    {
        public VipInfo Info { get; set; }
    }
}
