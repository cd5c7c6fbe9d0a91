/*
 * Declares a table whose Data rows each hold eleven float settings as public fields, with reading
 * and lookup left to the TableData base and the TableRow row type.
 */
namespace Table
{
	/// <summary>
	/// The landing's fixed settings (row 1).
	/// </summary>
	public class delta_T_PlayInfo : TableData<delta_T_PlayInfo.Data>
	{
		public class Data : TableRow
		{
			public float startAnimationSpeed;
			public float risingAnimationSpeed;
			public float landingFailedFarDis;
			public float landingSuccessNearDis;
			public float notInputLandingFailTime;
			public float startLerfAniSpeedRange;
			public float endLerfAniSpeedRange;
			public float startSpeedDownRange;
			public float endSpeedDownRange;
			public float landingFailedTension;
			public float patternChangeTension;
		}
	}
}
