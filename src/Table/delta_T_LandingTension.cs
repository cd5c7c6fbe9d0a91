namespace Table
{
	/// <summary>
	/// Landing tension rows by fish size: a fish takes the row with the largest MinSize it reaches.
	/// </summary>
	public class delta_T_LandingTension : TableData<delta_T_LandingTension.Data>
	{
		public class Data : TableRow
		{
			public float MinSize;
		}
	}
}
