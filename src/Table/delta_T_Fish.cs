namespace Table
{
	/// <summary>
	/// Fish: what the fish book and contests show, and what landing one takes.
	/// </summary>
	public class delta_T_Fish : TableData<delta_T_Fish.Data>
	{
		public class Data : TableRow
		{
			public int FishType;
			public int FishNameTableId;
			public string IconImageName;

			// Landing: each pair is blended by where the fish's size sits between the two limits.
			public float LimitMinSize;
			public float LimitMaxSize;
			public float landMinSpeed;
			public float landMaxSpeed;
			public float landMinTensionIncPerSec;
			public float landMaxTensionIncPerSec;
			public float landMinMovingChangeTime1;
			public float landMaxMovingChangeTime1;
			public float landMinMovingChangeTime2;
			public float landMaxMovingChangeTime2;

			// HP: FishCarpTrue is 1 for carp. FHpContVal scales the fish's HP; ResStPr (over
			// 10000, less the line's ResMinusPr) is the chance of extra HP of ResPer over 10000;
			// StrScPer over 10000 of the HP is its steel-scale armour.
			public int FishCarpTrue;
			public float FHpContVal;
			public int ResStPr;
			public int ResPer;
			public int StrScPer;
		}
	}
}
