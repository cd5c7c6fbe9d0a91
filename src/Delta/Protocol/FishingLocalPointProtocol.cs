/*
 * Declares the request and response message shapes for the world map, local point, stage and
 * fishing endpoints of the game server. Each request class derives from ReqHeader and carries a
 * ServerType attribute set to Game, plus an Action attribute whose string names the endpoint. Each
 * matching response class has the same name with Res in place of Req and holds data only, with no
 * logic. Some responses reuse a nested type from another response, so changing
 * WorldMapInfoRes.Point also changes the shape of LocalPointUnlockRes. Nullable ints in responses
 * let a reader tell a value that was never set apart from zero.
 */
using System;
using UnityEngine;

namespace Delta.Protocol
{
#region 월드맵
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "WorldMapInfo" )]
	public class WorldMapInfoReq : ReqHeader
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}

		/// <summary>
		/// LPoints is a public field, not a property like Season and SeasonSub, and stays null
		/// until a caller assigns it.
		/// </summary>
		public int[] LPoints;
	}

	public class WorldMapInfoRes
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}

		/// <summary>
		/// Point is the element type of Info, and LocalPointUnlockRes.Info reuses this same nested
		/// type, so a member added here appears in both responses.
		/// </summary>
		public class Point
		{
			public int tIndex {get;set;}
			/// <summary>
			/// IsLock starts at 1 rather than 0, so a Point that is built without assigning it
			/// carries 1.
			/// </summary>
			public int IsLock = 1;
			public string BigFishUID;
			public int BigFishSize;
			/// <summary>
			/// This TopUserInfo has RPoint as a property and has no Rank, unlike the TopUserInfo
			/// nested in LocalPointInfoRes.Stage; the two are separate types despite the shared
			/// name.
			/// </summary>
			public class TopUserInfo
			{
				public string UID;
				public int RPoint {get;set;}
			}
			public TopUserInfo[] TopUsers;
		}
		public Point[] Info;
	}
#endregion

#region 포인트 상세정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LocalPointInfo" )]
	public class LocalPointInfoReq : ReqHeader
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}

		/// <summary>
		/// Unlike WorldMapInfoReq, this request sends a single tiLPoint alongside its array, which
		/// here is Stages, a field that stays null unless set.
		/// </summary>
		public int tiLPoint {get;set;}
		public int[] Stages;
	}

	public class LocalPointInfoRes
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}

		/// <summary>
		/// Stage mirrors WorldMapInfoRes.Point member for member, and its IsLock also starts at 1,
		/// but its TopUserInfo adds Rank and keeps RPoint as a plain field.
		/// </summary>
		public class Stage
		{
			public int tIndex {get;set;}
			public int IsLock = 1;
			public string BigFishUID;
			public int BigFishSize;
			public class TopUserInfo
			{
				public int Rank;
				public string UID;
				public int RPoint;
			}
			public TopUserInfo[] TopUsers;
		}
		public Stage[] Info;
	}

	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LocalPointUnlock" )]
	[IgnoreParsingError]
	public class LocalPointUnlockReq : ReqHeader
	{
		public int tiLPoint {get;set;}
		public int UseCash {get;set;}
	}
	public class LocalPointUnlockRes
	{
		/// <summary>
		/// Info is typed as WorldMapInfoRes.Point, the element type of the world map response, not
		/// LocalPointInfoRes.Stage.
		/// </summary>
		public WorldMapInfoRes.Point Info;
		public int UsedCash {get;set;} // for log

		public int Value {get;set;}
	}

	// 어부왕
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LocalPointBigFishInfo" )]
	[IgnoreParsingError]
	public class LocalPointBigFishInfoReq : ReqHeader
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}
		/// <summary>
		/// LocalPointBigFishInfoReq and StageBigFishInfoReq differ only in sending tiLPoint or
		/// tiStage, and their responses have identical members.
		/// </summary>
		public int tiLPoint {get;set;}
		public string[] FriendsUID;
	}
	public class LocalPointBigFishInfoRes
	{
		public BigFishInfo My;
		public BigFishInfo[] Friends;
	}

	// 어부왕
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "StageBigFishInfo" )]
	[IgnoreParsingError]
	public class StageBigFishInfoReq : ReqHeader
	{
		public int Season {get;set;}
		public int SeasonSub {get;set;}
		public int tiStage {get;set;}
		public string[] FriendsUID;
	}
	/// <summary>
	/// Same members as LocalPointBigFishInfoRes but a separate class, so a change to one does not
	/// carry over to the other.
	/// </summary>
	public class StageBigFishInfoRes
	{
		public BigFishInfo My;
		public BigFishInfo[] Friends;
	}

	// 친구 순위
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LocalPointFriendRanking" )]
	[IgnoreParsingError]
	public class LocalPointFriendRankingReq : ReqHeader
	{
		public int tiLPoint {get;set;}
	}
	public class LocalPointFriendRankingRes
	{
		public TopFriendCarpInfo[] Info;
		public MyCarpInfo MyInfo;
	}

	// 친구 순위
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "PointFriendRanking" )]
	[IgnoreParsingError]
	public class PointFriendRankingReq : ReqHeader
	{
		public int tiStage {get;set;}
	}
	/// <summary>
	/// Same members as LocalPointFriendRankingRes; the two requests differ only in sending tiStage
	/// or tiLPoint.
	/// </summary>
	public class PointFriendRankingRes
	{
		public TopFriendCarpInfo[] Info;
		public MyCarpInfo MyInfo;
	}
#endregion

#region 낚시
	/// 최근 시작 포인트 정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LastCastedPointInfo" )]
	[IgnoreParsingError]
	public class LastCastedPointInfoReq : ReqHeader
	{
	}
	/// <summary>
	/// Unlike most responses in this file, its members are lower camel case public fields; its
	/// request adds nothing to ReqHeader.
	/// </summary>
	public class LastCastedPointInfoRes
	{
		public int stageIndex;
		public CastedPointInfo[] castedPointInfos;
	}
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "ClearLastCastedPointInfo" )]
	[IgnoreParsingError]
	public class ClearLastCastedPointInfoReq : ReqHeader
	{
	}
	public class ClearLastCastedPointInfoRes
	{
		// 0이면 실패
		public int? success;
	}

	/// 낚시 시작
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "CPointStart" )]
	[IgnoreParsingError]
	public class CPointStartReq : ReqHeader
	{
		public int tiStage {get;set;}
		public int Index {get;set;}
		/// <summary>
		/// biatSlot and isNight are public fields rather than properties, and isNight starts at 0.
		/// </summary>
		public int biatSlot;
		public int isNight = 0;
	}
	public class CPointStartRes
	{

		/// <summary>
		/// Because Item is nested here, the name Item inside CPointStartRes means this class; other
		/// classes, such as CPointEndRes, resolve Item to a type outside it.
		/// </summary>
		public class Item
		{
			public long ID {get;set;}
			public int Count {get;set;}
		}

		/// 스테미나 소모 되었다면
		public int? Stamina;
		/// <summary>
		/// Stamina and StaminaUTime are nullable, so null can be told apart from a real 0.
		/// </summary>
		public int? StaminaUTime;
		/// 부스터 소모 되었다면
		public Booster[] Boosters;
		/// 아이템 사용했다면
		public Item[] Items;
		/// 현재 진행 중인 이벤트정보
		public EventInfo Event;
		public MissionCompleteInfo missionCompleted;
	}

	/// 낚시 끝
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "CPointEnd" )]
	[IgnoreParsingError]
	public class CPointEndReq : ReqHeader
	{
		public int tiStage {get;set;}
		public int Index {get;set;}
		public int IsSuccess {get;set;}
	}
	public class CPointEndRes
	{
		/// <summary>
		/// Every member except the last two is nullable; MaxStamina and MaxPoint are plain ints
		/// that start at 30 and 16, so a LevelUpInfo built without them carries those numbers.
		/// </summary>
		public class LevelUpInfo
		{
			public int? Level;
			public int? GetGold;
			public int? GetCash;
			public int? CurStamina;
			public int? MaxRodBundle;
			public int? MaxTuningCount;

			public int MaxStamina = 30;
			public int MaxPoint = 16;
		}

		public MyFishRankInfo MyFishRecords;
		public int? MyFishRecordNew;
		public int? MyFishRecordIncRank;
		public FriendFishRankInfo[] FriendsFishRecords;
		public FriendFish1stRankInfo FriendsFish_1stRecord;
		public FishRank1stInfo LPointFish_1stRecord;
		public FishRankInfo[] LPointFish_FirstIsMe; // 1위 정보
		public int tiFish {get;set;}
		public int FishSize {get;set;}
		public int FishGrade {get;set;} // 낚여진 물고기의 등급정보

		/// <summary>
		/// UserGold, UserExp, Gold and Exp are plain ints that default to 0, while the other
		/// amounts around them are nullable.
		/// </summary>
		public int UserGold;
		public int UserExp;
		public int? UserCash;
		public int Gold;
		public int Exp;
		public int? VipGold;
		public int? UserRPoint;
		public int? SeasonRPoint;
		public int? RPoint;

		public LevelUpInfo levelUpInfo {get;set;}

		public int? RankingGold;
		public int? BoosterGold;
		public int? BoosterExp;

		public Item[] Items; // 물고기 외 보상 아이템(일간 보상 등)

		public int? RetryGold;
		public Item[] RetryItems; // 미니게임실패 보상 아이템

		//비룡기수 이벤트 때문에 추가됌.
		public int? UserGoldKey;		// 유저 골드열쇠 로그용 스냅샷
		public int? UserSilverKey;		// 유저 은색열쇠 로그용 스냅샷
	    public int? GoldKey;			// 횟득한 골드키 수
		public int? SilverKey;			// 횟득한 실버키 수
		public int? Retry_GoldKey;		// 미니게임실패해서 얻어진 골드키
		
		public AchievementBriefInfo[] AchList;// 달성한 업적정보
		/// 이벤트 정보
		public EventInfo Event;
		/// 발급 가능 이벤트/미션 정보
		public EventInfo[] Events;
		public MissionCompleteInfo missionCompleted;  //EventWindow에서 활용
		public FishBookCompleted fishBookCompleted;  //EventWindow에서 활용
	}

	/// 낚시 신호 정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "PreSignalInfo" )]
	[IgnoreParsingError]
	public class PreSignalInfoReq : ReqHeader
	{
		public int tiStage {get;set;}
		public int CPointIndex {get;set;}
		public int FeedTimeLocalUTime {get;set;}	//밑밥 뿌린 시간 (클라기준)
	}
	public class PreSignalInfoRes
	{
		public int tidFish {get;set;}
		public int FishGrade {get;set;}
		public int FishSize {get;set;}
	}

	/// 착수 정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LandingInfo" )]
	[IgnoreParsingError]
	public class LandingInfoReq : ReqHeader
	{
		public int tiStage {get;set;}
		public int CPointIndex {get;set;}
		public int tiRealSig {get;set;}
		public int CatchType {get;set;}
		public int CatchPointRate {get;set;}
	}
	public class LandingInfoRes
	{
		public Booster[] Boosters {get;set;}
		public MissionCompleteInfo missionCompleted;
	}

	/// 낚인 물고기 정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "GetLandingFish" )]
	[IgnoreParsingError]
	public class GetLandingFishReq : ReqHeader
	{
		public int tiStage {get;set;}
		public int CPointIndex {get;set;}
		public int CatchType {get;set;}
	}
	/// <summary>
	/// Repeats the three fish members of PreSignalInfoRes and adds Boosters.
	/// </summary>
	public class GetLandingFishRes
	{
		public int tidFish {get;set;}
		public int FishGrade {get;set;}
		public int FishSize {get;set;}
		public Booster[] Boosters {get;set;}		
	}

	/// 미니게임 복구 정보
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LandingRetryInfo" )]
	[IgnoreParsingError]
	public class LandingRetryInfoReq : ReqHeader
	{
		public int CPointIndex { get; set; }
	}
	public class LandingRetryInfoRes
	{
		public int RetryCount {get;set;} // 미니게임 복구 횟수
		public int? TodayFreeRetryCount {get;set;} // 일일 무료 복구 횟수 잔량, 없으면 무료복구 횟수 0
	}

	/// 미니게임 복구 시도
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LandingRetry" )]
	[IgnoreParsingError]
	public class LandingRetryReq : ReqHeader
	{
		public int CPointIndex { get; set; }
		/// <summary>
		/// IsFree starts at 0 and isSpecial at 1, so a request sent without assigning them carries
		/// those values.
		/// </summary>
		public int IsFree=0;
		public int isSpecial = 1;
	}
	public class LandingRetryRes
	{
		public int? Cash {get;set;} // 소모된 젬 null 이면 무료
		public int? TodayFreeRetryCount {get;set;} // 일일 무료 복구 횟수 잔량, 없으면 무료복구 횟수 0
	}
	/// 미니게임 실패 시 (미니게임도전 횟수 차감)
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "LandingRetryFailed" )]
	[IgnoreParsingError]
	public class LandingRetryFailedReq : ReqHeader
	{
		public int CPointIndex { get; set; }
	}
	public class LandingRetryFailedRes
	{
		/// <summary>
		/// Where LandingRetryInfoRes returns a single RetryCount, this response gives separate
		/// NormalRetryCount and SpecialRetryCount values.
		/// </summary>
		public int NormalRetryCount { get; set; }
		public int SpecialRetryCount { get; set; }
		public int? TodayFreeRetryCount { get; set; } // 일일 무료 복구 횟수 잔량, 없으면 무료복구 횟수 0
	}

	/// 보물상자 터치
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "FishTreasureChestTouch" )]
	[IgnoreParsingError]
	public class FishTreasureChestTouchReq : ReqHeader
	{
		/// <summary>
		/// Step is a plain int rather than eStep, so callers cast: (int)eStep.IsGoldKey is 0 and
		/// (int)eStep.GetGoldKey is 1.
		/// </summary>
		public enum eStep { IsGoldKey, GetGoldKey };
		public int Step;
	}
	public class FishTreasureChestTouchRes
	{
		/// <summary>
		/// nextStep, like Step, is an int rather than an eStep, and both members here are nullable.
		/// </summary>
		public int? nextStep;
		public int? GetKey;
	}
#endregion
}
