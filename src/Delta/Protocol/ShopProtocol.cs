/*
 * Declares the messages for the item shop, tuning, production and fish keeping. Requests derive
 * from ReqHeader and carry Game and Action attributes. Six response classes for tuning and
 * production completion, cancel or time reduction stand alone, without a paired request. Several
 * members start at -1 rather than 0, so an unassigned slot index or amount can be told apart from
 * a real 0.
 */
using System;
using UnityEngine;

namespace Delta.Protocol
{
	#region 아이템

	/// <summary>
	/// 내 상점 아이템 구매
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemBuy" )]
	[IgnoreParsingError]
	public class ItemBuyReq : ReqHeader
	{
		public int tiItem { get; set; }
		public int Count { get; set; }
		public int ShopType { get; set; }
		public int ShopSlot { get; set; }
		/// <summary>
		/// LiveEventType is the only nullable member of this request, so it can be left null.
		/// </summary>
		public int? LiveEventType { get; set; }
	}
	public class ItemBuyRes
	{
		/// <summary>
		/// ItemBuyRes uses plain ints for these amounts, while ItemChargeRes uses nullable ones
		/// under the same names.
		/// </summary>
		public int Gold;
		public int Cash;
		public int Eco;
		public Item[] Items;
		public AchievementBriefInfo[] AchList;
		public MissionCompleteInfo missionCompleted;
	}


	/// <summary>
	/// 아이템 팔기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemSell" )]
	[IgnoreParsingError]
	public class ItemSellReq : ReqHeader
	{
		public long idItem { get; set; }
		public int Count { get; set; }
	}
	public class ItemSellRes
	{
		/// <summary>
		/// Gold, Gem and Eco start at -1, so one that is never assigned reads -1 rather than 0;
		/// this class uses the name Gem where the responses around it use Cash.
		/// </summary>
		public int Gold = -1;
		public int Gem = -1;
		public int Eco = -1;
	}

	/// <summary>
	/// 충전 하기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemCharge" )]
	[IgnoreParsingError]
	public class ItemChargeReq : ReqHeader
	{
		public long idItem { get; set; }
		public int Count { get; set; }
	}
	public class ItemChargeRes
	{
		public int? Gold;
		public int? Cash;
		public int? Eco;
		public Item[] Items;
		public AchievementBriefInfo[] AchList;
		public MissionCompleteInfo missionCompleted;
	}

	/// <summary>
	/// 수리
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemRepair" )]
	[IgnoreParsingError]
	public class ItemRepairReq : ReqHeader
	{
		public long idItem { get; set; }
	}
	public class ItemRepairRes
	{
		public int Gold;
		public int Cash;
		public Item[] Items;
		public AchievementBriefInfo[] AchList;
		public MissionCompleteInfo missionCompleted;
	}

	/// <summary>
	/// 제거
	/// </summary>	
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemDel" )]
	[IgnoreParsingError]
	public class ItemDelReq : ReqHeader
	{
		/// <summary>
		/// ItemDelReq and ItemLockReq name the key ItemID, while the sell, charge, repair and
		/// disassemble requests use idItem; all of them are long.
		/// </summary>
		public long ItemID { get; set; }
	}
	public class ItemDelRes
	{
		public string result { get; set; }
	}

	/// <summary>
	/// 아이템 잠그기/풀기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemLock" )]
	[IgnoreParsingError]
	public class ItemLockReq : ReqHeader
	{
		public long ItemID { get; set; }
		public int Lock { get; set; } // 0 잠금해제, 1 잠금
	}
	public class ItemLockRes
	{
		public Item Item;
	}

	/// <summary>
	/// 튜닝 정보 초기화
	/// </summary>
	[ServerType(ServerTypeAttribute.Type.Game)]
	[Action("TuningInfo")]
	[IgnoreParsingError]
	public class TuningInfoReq : ReqHeader
	{
	}
	public class TuningInfoRes
	{
		public class Slot
		{
			public int Index { get; set; }
			public long uidItem { get; set; }
			public int StartUTime { get; set; }
			public int FinishUTime { get; set; }
		}
		public Slot[] Slots;
	}
	
	
	/// <summary>
	/// 튜닝 시작
	/// </summary>
	[ServerType(ServerTypeAttribute.Type.Game)]
	[Action("TuningStart")]
	[IgnoreParsingError]
	public class TuningStartReq : ReqHeader
	{
		public long uidItem { get; set; }
		public int OilCount = 0;		//디폴타민 보유량
		public int CompletedImmediately { get; set; }	// 0:기본, 1: 즉시 완료
	}
	public class TuningStartRes
	{
		public int SlotIndex = -1;		// 튜닝 초기화는 SlotIndex 를 -1로 클라에 내려줌.		
		public int StartUTime = -1;
		public int FinishUTime = -1;
		public int Cash { get; set; }
		public int Gold { get; set; }
		public AchievementBriefInfo[] AchList;
		public MissionCompleteInfo missionCompleted;
		public int UsedOilCount = 0;
		/// <summary>
		/// TuningCompletedRes and TuningTimeReductionRes carry an int isCompleted with the same
		/// name and the same default of 0.
		/// </summary>
		public int isCompleted = 0;
	}
		
	
	
	/// <summary>
	/// 튜닝 취소
	/// </summary>
	[ServerType(ServerTypeAttribute.Type.Game)]
	[Action("TuningCancel")]
	[IgnoreParsingError]
	public class TuningCancelReq : ReqHeader
	{
		/// <summary>
		/// SlotIndex starts at -1 rather than 0, so a request whose index was never set carries -1.
		/// </summary>
		public int SlotIndex= -1;
	}
	public class TuningCancelRes
	{
		public int SlotIndex= -1;
		public int Gold { get; set; }
	}

    /// <summary>
    /// 튜닝 완료
    /// </summary>
    public class TuningCompletedRes
    {
		public int SlotIndex= -1;
		public int isCompleted = 0;	
	}
    
	/// <summary>
	/// 튜닝 즉시 완료
	/// </summary>
	public class TuningCompletedImmediatelyRes
	{
		public int SlotIndex= -1;
		public int Cash;
		public MissionCompleteInfo missionCompleted;
	}

	/// <summary>
	/// 튜닝 시간 감소
	/// </summary>
	public class TuningTimeReductionRes
	{
		public int SlotIndex= -1;
		public int FinishUTime = -1;
		public int RemainOilCount = 0;	//튜닝오일 남은 수량.
		public int isCompleted = 0;
	}
	
	
	/// <summary>
	/// 분해
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ItemDisassemble" )]
	[IgnoreParsingError]
	public class ItemDisassembleReq : ReqHeader
	{
		public long idItem {get;set;}
	}
	public class ItemDisassembleRes
	{
		/// <summary>
		/// Both totals are nullable, so either powder amount can be absent.
		/// </summary>
		public int? UserNormalPowder;
		public int? UserGoldPowder;
	}


	/// <summary>
	/// 제작소 정보 초기화
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ProductionInfo" )]
	[IgnoreParsingError]
	public class ProductionInfoReq : ReqHeader
	{
	}
	public class ProductionInfoRes
	{
		/// <summary>
		/// Matches TuningInfoRes.Slot, except that it holds an int tiProductItem where that class
		/// holds a long uidItem.
		/// </summary>
		public class Slot
		{
			public int Index { get; set; }
			public int tiProductItem { get; set; }
			public int StartUTime { get; set; }
			public int FinishUTime { get; set; }
		}
		public Slot[] Slots;
	}


	/// <summary>
	/// 제작 시작
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ProductionStart" )]
	[IgnoreParsingError]
	public class ProductionStartReq : ReqHeader
	{
		public int tiItemProduction { get; set; }
		public int CompletedImmediately { get; set; } // 기본:0, 즉시: 1
	}
	public class ProductionStartRes
	{
		/// <summary>
		/// Every member here is nullable, unlike TuningStartRes, whose SlotIndex, StartUTime and
		/// FinishUTime are plain ints that default to -1.
		/// </summary>
		public int? SlotIndex { get; set; }
		public int? StartUTime { get; set; }
		public int? FinishUTime { get; set; }
		public int? Cash { get; set; }
		public int? Gold { get; set; }
		public int? NormalPowder { get; set; }
		public int? GoldPowder { get; set; }
		public int? Eco { get; set; }
		public int? BattleCoin { get; set; }
		public int? isCompleted { get; set; }
		public Item[] Items;
	}

	/// <summary>
	/// 제작 취소
	/// </summary>
	public class ProductionCancelRes
	{
		/// <summary>
		/// SlotIndex defaults to -1 like the other slot responses, and the returned amounts match
		/// ProductionStartRes without Cash.
		/// </summary>
		public int SlotIndex = -1;
		public int? Gold { get; set; }
		public int? NormalPowder { get; set; }
		public int? GoldPowder { get; set; }
		public int? Eco { get; set; }
		public int? BattleCoin { get; set; }
	}

	/// <summary>
	/// 제작 완료
	/// </summary>
	public class ProductionCompletedRes
	{
		public int SlotIndex = -1;
		public Item[] Items;
	}

	/// <summary>
	/// 제작 즉시 완료
	/// </summary>
	public class ProductionCompletedImmediatelyRes
	{
		public int SlotIndex = -1;
		public int Cash;
		public Item[] Items;
	}

	#endregion


	#region 물고기

	/// <summary>
	/// 물고기 보관하기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "KeepFish" )]
    [IgnoreParsingError]
    public class KeepFishReq : ReqHeader
	{
		/// <summary>
		/// The request sends only tiStage, and the response returns the pond fish count and a
		/// single PondInfo.
		/// </summary>
		public int tiStage { get; set; }
	}
	public class KeepFishRes
	{
		public int Pond1_FishCount { get; set; }
		public PondInfo info;
		public MissionCompleteInfo missionCompleted;
	}

	#endregion
}
