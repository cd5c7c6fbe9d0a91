using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Maps the rectangles of child CastingPointBox objects onto cells of a CastingPointMap grid.
/// </summary>
public class CastingPointArea : MonoBehaviour {
	public struct Area {
		public float x;
		public float y;
		public float width;
		public float height;

		public Area(float _x, float _y, float _width, float _height) {
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}

		public override string ToString() {
			return "x:" + x + " y:" + y + " width:" +  width + " height:" + height;
		}
	}
	
	public CastingPointMap.eGridType gridType;

	[HideInInspector]
	public Area[] areaList = null;
	private bool caclulatedArea = false;

	public Color drawColor = Color.white;
	public float display_Height = 0.1f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Runs once per instance, so child changes made afterwards are ignored. Area x and y come from
	/// world x and z. A child without a CastingPointBox is left out of the list.
	/// </summary>
	public void CaclulateArea() {
		if (this.caclulatedArea) {
			return;
		}

		this.areaList = new Area[this.transform.childCount];

		CastingPointBox castingPointBox = null;
		int areaCount = 0;
		for (int i = 0; i < this.transform.childCount; i++) {
			castingPointBox = this.transform.GetChild(i).GetComponent<CastingPointBox>();
			if (null != castingPointBox) {
				areaList[areaCount++] = new Area(castingPointBox.transform.position.x, castingPointBox.transform.position.z, castingPointBox.size.x, castingPointBox.size.y);
			}
		}		
		System.Array.Resize(ref this.areaList, areaCount);
		this.caclulatedArea = true;
	}

	/// <summary>
	/// 지역 정보로 ~x~y +범위의 그리드 에리어를 만들어 렙핑한다.
	/// </summary>
	/// <param name="outMapIndexList">Out map index list.</param>
	/// <param name="DuplicationCheckHash">Duplication check hash.</param>
	public void GetMapIndexList(Vector3 gridLeftBottomPosition, 
	                            Vector2 gridSize, 
	                            List<CastingPointMap.Grid> outMapIndexList,
	                            HashSet<int> DuplicationCheckHash) {

		// Only the output list is cleared. A cell already in DuplicationCheckHash is skipped, so
		// sharing one hash across several areas yields each cell once.
		outMapIndexList.Clear();
		
		this.CaclulateArea();
		
		if (this.areaList != null) {
			Vector2 leftBottom = Vector2.zero;
			Vector2 rightTop = Vector2.zero;

			CastingPointMap.Grid grid = null; 
			int x = -1;
			int y = -1;
			int combinedGridIndex = -1;
			for (int areaIndex = 0; areaIndex < this.areaList.Length; areaIndex++) {
				// Each area is centered on its position, and its corners are measured from the
				// grid origin in the XZ plane.
				leftBottom.x = areaList[areaIndex].x - areaList[areaIndex].width * 0.5f - gridLeftBottomPosition.x;
				leftBottom.y = areaList[areaIndex].y - areaList[areaIndex].height * 0.5f - gridLeftBottomPosition.z;
				rightTop.x = areaList[areaIndex].x + areaList[areaIndex].width * 0.5f - gridLeftBottomPosition.x;
				rightTop.y = areaList[areaIndex].y + areaList[areaIndex].height * 0.5f - gridLeftBottomPosition.z;
				
				// Every cell from the one holding the lower corner to the one holding the upper
				// corner, bounds included. With a cell size of 2 and a span from 1 to 6.5, the cells
				// are 0, 1, 2 and 3. Truncation also puts offsets between -2 and 0 in cell 0.
				for (y = (int)System.Math.Truncate(leftBottom.y / gridSize.y); y <= (int)System.Math.Truncate(rightTop.y / gridSize.y); y++) {
					for (x = (int)System.Math.Truncate(leftBottom.x / gridSize.x); x <= (int)System.Math.Truncate(rightTop.x / gridSize.x); x++) {
						combinedGridIndex = CastingPointMap.ConvertCombineGridIndex(x, y);
						
						if (!DuplicationCheckHash.Contains(combinedGridIndex)) {
							DuplicationCheckHash.Add(combinedGridIndex);

							grid = new CastingPointMap.Grid();
							if (grid != null) {
								grid.gridType = this.gridType;
								grid.x = x;
								grid.y = y;
								outMapIndexList.Add(grid);
							}
						}
					}
				}
			}
		}
	}
}
