/*
 * Declares three game-server request types for tuning slots, each bound to an action name and
 * holding a single slot index field.
 */
using System;

namespace Delta.Protocol
{
	[Action("TuningCompleted"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class TuningCompletedReq : ReqHeader
	{
		/// <summary>
		/// As with the other two requests here, -1 marks an index that was never assigned.
		/// </summary>
		public int SlotIndex = -1;
	}

	[Action("TuningCompletedImmediately"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class TuningCompletedImmediatelyReq : ReqHeader
	{
		public int SlotIndex = -1;
	}

	[Action("TuningTimeReduction"), IgnoreParsingError, ServerType(ServerTypeAttribute.Type.Game)]
	public class TuningTimeReductionReq : ReqHeader
	{
		public int SlotIndex = -1;
	}
}
