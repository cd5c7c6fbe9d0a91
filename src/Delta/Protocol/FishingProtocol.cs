/*
 * Declares the request and response shapes for selling and releasing fish; neither request adds
 * any member to ReqHeader.
 */
using System;
using UnityEngine;


namespace Delta.Protocol
{
	/// <summary>
	/// 물고기 팔기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action("FishSell")]
	[IgnoreParsingError]
	public class FishSellReq : ReqHeader
	{
	}
	public class FishSellRes
	{
		public int UserGold { get; set; }
		public int Gold { get; set; } // with added vip dc
		/// <summary>
		/// VipGoldDc starts at -1, so an instance where it is never assigned holds -1 rather than
		/// 0.
		/// </summary>
		public int VipGoldDc = -1;
		public Item[] Items;
		public MissionCompleteInfo missionCompleted;
	}

	/// <summary>
	/// 물고기 풀어주기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action("FishFree")]
	[IgnoreParsingError]
	public class FishFreeReq : ReqHeader
	{
	}
	public class FishFreeRes
	{
		public int UserEco { get; set; }
		public int UserTotalEco { get; set; }
		public Item[] Items;
		public AchievementBriefInfo[] AchList;
		public MissionCompleteInfo missionCompleted;
	}
}
