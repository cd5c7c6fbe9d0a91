/*
 * Declares three game-server request types for production slots, each bound to its own action name
 * and carrying only a slot index.
 */
using System;

namespace Delta.Protocol
{
	[Action("ProductionCancel"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class ProductionCancelReq : ReqHeader
	{
		/// <summary>
		/// Starts at -1, so an index that is never assigned stays distinguishable from slot 0.
		/// </summary>
		public int SlotIndex = -1;
	}

	[Action("ProductionCompleted"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class ProductionCompletedReq : ReqHeader
	{
		public int SlotIndex = -1;
	}

	[Action("ProductionCompletedImmediately"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class ProductionCompletedImmediatelyReq : ReqHeader
	{
		public int SlotIndex = -1;
	}
}
