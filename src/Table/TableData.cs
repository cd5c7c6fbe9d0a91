using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Table
{
	/// <summary>
	/// One table's rows by Idx, read from Resources/Table/&lt;table class name&gt;.json (an array of
	/// rows).
	/// </summary>
	public class TableData<T> where T : TableRow
	{
		readonly Dictionary<uint, T> rows = new Dictionary<uint, T>();

		public TableData()
		{
			TextAsset asset = Resources.Load<TextAsset>("Table/" + GetType().Name);
			foreach (T row in JsonConvert.DeserializeObject<T[]>(asset.text))
			{
				rows[row.Idx] = row;
			}
		}

		public T GetData(uint idx)
		{
			T row;
			return rows.TryGetValue(idx, out row) ? row : null;
		}

		public IEnumerable<T> GetValues()
		{
			return rows.Values;
		}
	}
}
