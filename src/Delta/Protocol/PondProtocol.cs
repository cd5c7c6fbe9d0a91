/*
 * Declares the pond endpoint messages: listing pond fish, and selling or releasing one of them by
 * its long ID. PondInfo is also used by KeepFishRes in the shop protocol.
 */
using System;
using UnityEngine;

namespace Delta.Protocol
{

	/// <summary>
	/// 연못 물고기 정보	
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "PondInfo" )]
	[IgnoreParsingError]
	public class PondInfoReq : ReqHeader
	{
	}
	public class PondInfoRes
	{
		public PondInfo[] List;
	}

	/// <summary>
	/// 연못 물고기 판매
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "PondSell" )]
	[IgnoreParsingError]
	public class PondSellReq : ReqHeader
	{
		public long ID { get; set; }
	}
	public class PondSellRes
	{
		public int Gold;
		public int UserGold;
		/// <summary>
		/// Pond1_FishCount has the same name as the count that KeepFishRes returns, but here it is
		/// a field rather than a property.
		/// </summary>
		public int Pond1_FishCount;
		public MissionCompleteInfo missionCompleted;
	}

	/// <summary>
	/// 연못 물고기 풀어주기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "PondFree" )]
	[IgnoreParsingError]
	public class PondFreeReq : ReqHeader
	{
		public long ID { get; set; }
	}
}
