using UnityEngine;

/// <summary>
/// Splits the rod bounds along world z into equal bands starting at the lower edge.
/// </summary>
public class CastingPointFishingRodArea : MonoBehaviour {
	public Vector2 size;
	private int grid_GroupCount = 5; //낚시대 바운드 영역 그룹수 

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// 낚시대 바운드 Y 포지션으로 그룹 인덱스를 구한다.
    /// </summary>
    /// <returns>The fishing rod grid group index.</returns>
	public int GetFishingRodGridGroupIndex(float y_position, int gridGroupCount) {
        // y_position is a world z value. With size.y of 10 and 5 groups, each band is 2 deep, so
        // 5.5 past the start gives index 2. Truncation maps -1.5 to 0.
        var start_z_position = this.GetStart_Z_WorldPosition();
        var dy = y_position - start_z_position;

		var height = this.size.y / gridGroupCount;
        return (int)System.Math.Truncate(dy / height);
	}

    /// <summary>
    /// 그룹 인덱스를 월드 사각 포지션으로 구한다.
    /// </summary>
    /// <param name="index">Index.</param>
    /// <param name="leftBottom">Left bottom.</param>
    /// <param name="rightTop">Right top.</param>
    public void GetWorldPosition(int index, int gridGroupCount, out Vector2 leftBottom, out Vector2 rightTop) {
        // Band height comes from grid_GroupCount (5), not from the gridGroupCount argument.
        var height = this.size.y / this.grid_GroupCount;

        leftBottom.x = this.transform.position.x - this.size.x * 0.5f;
        leftBottom.y = this.GetStart_Z_WorldPosition() + index * height;

        rightTop.x = this.transform.position.x + this.size.x * 0.5f;
        rightTop.y = leftBottom.y + height;
    }

    private float GetStart_Z_WorldPosition() {
        return this.transform.position.z - this.size.y * 0.5f;
    }
}
