/*
 * Declares the mail endpoint messages: refreshing the mailbox list, claiming one mail's reward by
 * ID, claiming every reward at once, and reading the mailbox's last update time. MailGetReq is the
 * only request that adds a member to ReqHeader. MailGetRes uses plain ints for each reward amount,
 * while AllMailGetRes makes the same amounts nullable, drops Type and adds remainIDs, a long
 * array.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Delta.Protocol
{
	/// <summary>
	/// 메일 정보 갱신
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "MailUpdate" )]
	[IgnoreParsingError]
	public class MailUpdateReq : ReqHeader
	{
	}

	public class MailUpdateRes
	{
		public class Info
		{
			/// <summary>
			/// ID is a long, the same type as MailGetReq.ID, so an entry's ID can be passed
			/// straight back in a MailGet request.
			/// </summary>
			public long ID { get; set; }
			public byte SenderType { get; set; } // 0:시스템 1:guest 2:user
			public byte Type { get; set; } // 1:gold 2:items 3:gem 4:스탯 5:업적 etc...
			public int CreatedUTime { get; set; }
			public int ExpireUTime { get; set; }

			public int Gold { get; set; }
			public int Cash { get; set; }
			public int Eco { get; set; }
			public int Stamina { get; set; }
			/// <summary>
			/// Info calls this amount NormalKey, while MailGetRes and AllMailGetRes call it
			/// SilverKey; Info also has tidItem, ItemGrade and ItemCount, whereas the claim
			/// responses return an Item array.
			/// </summary>
			public int NormalKey { get; set; }
			public int GoldKey { get; set; }
			public int TuningOil { get; set; }
			public int BattleCoin { get; set; }
			public int NormalPowder { get; set; }
			public int GoldPowder { get; set; }
			public int RPoint { get; set; }
			public int tidItem { get; set; }
			public int ItemGrade { get; set; }
			public int ItemCount { get; set; }
		}
		public Info[] List;
	}

	/// <summary>
	/// 메일의 보상 받기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "MailGet" )]
	[IgnoreParsingError]
	public class MailGetReq : ReqHeader
	{
		public long ID { get; set; }
	}

	public class MailGetRes
	{
		public int Type { get; set; }
		public int Gold { get; set; }
		public int Cash { get; set; }
		public int Stamina { get; set; }
		public int SilverKey { get; set; }
		public int GoldKey { get; set; }
		public int TuningOil { get; set; }
		public int BattleCoin { get; set; }
		public int NormalPowder { get; set; }
		public int GoldPowder { get; set; }
		public int RPoint { get; set; }
		public int Eco { get; set; }
		public AchievementBriefInfo[] AchList;
		public Item[] Items;
	}

	/// <summary>
	/// 메일의 보상 모두 받기
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "AllMailGet" )]
	[IgnoreParsingError]
	public class AllMailGetReq : ReqHeader
	{
	}

	public class AllMailGetRes
	{
		public int? Gold { get; set; }
		public int? Cash { get; set; }
		public int? Stamina { get; set; }
		public int? SilverKey { get; set; }
		public int? GoldKey { get; set; }
		public int? TuningOil { get; set; }
		public int? BattleCoin { get; set; }
		public int? NormalPowder { get; set; }
		public int? GoldPowder { get; set; }
		public int? RPoint { get; set; }
		public int? Eco { get; set; }
		public long[] remainIDs { get; set; }
		public AchievementBriefInfo[] AchList;
		public Item[] Items;
	}

	/// <summary>
	/// 메일함 상태
	/// </summary>
	[ServerType( ServerTypeAttribute.Type.Game )]
	[Action( "MailState" )]
	[IgnoreParsingError]
	public class MailStateReq : ReqHeader
	{
	}

	public class MailStateRes
	{
		public int LastUpdateUTime { get; set; }
	}
}
