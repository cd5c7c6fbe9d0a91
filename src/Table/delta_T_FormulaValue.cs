namespace Table
{
	/// <summary>
	/// Formula constants (row 1). A fish's HP is (FishHpBase + FishHpPerMm per millimetre of
	/// length) times (1 + FishHpGradeRate per grade), times FishHpCarpRate for carp.
	/// </summary>
	public class delta_T_FormulaValue : TableData<delta_T_FormulaValue.Data>
	{
		public class Data : TableRow
		{
			public float FishHpBase;
			public float FishHpPerMm;
			public float FishHpGradeRate;
			public float FishHpCarpRate;
		}
	}
}
