/*
 * Declares the ItemInfo request, which adds nothing to ReqHeader, and its response carrying the
 * item array and bag slot data.
 */
using System;
using UnityEngine;

namespace Delta.Protocol
{
	/// <summary>
	/// 정보 얻기
	/// </summary>
	[ServerType(ServerTypeAttribute.Type.Game)]
	[Action( "ItemInfo" )]
	public class ItemInfoReq : ReqHeader
	{
	}

	public class ItemInfoRes
	{
		public Item[] Items { get; set; }
		public BagSlotInfo bagSlotInfo { get; set; }
	}
}
