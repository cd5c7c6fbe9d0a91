namespace Table
{
	/// <summary>
	/// Rods: how hard they pull while landing, blended by the hooked fish's size.
	/// </summary>
	public class delta_T_FishingRod : TableData<delta_T_FishingRod.Data>
	{
		public class Data : TableRow
		{
			public float landMinPullForcePerSec;
			public float landMaxPullForcePerSec;
			public float landMinPullForce;
			public float landMaxPullForce;
		}
	}
}
