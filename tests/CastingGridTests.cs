/*
 * Checks how casting areas turn their box children into grid cells and how a rod area splits its
 * length into bands. Cells are written as "x,y" in list order, running along x before moving to
 * the next row, and a shared hash set keeps a cell from being listed twice across areas.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CastingGridTests : EngineTest
{
    static CastingPointArea Area(CastingPointMap.eGridType type, float x, float z, float width, float height)
    {
        CastingPointArea area = Scene.Add<CastingPointArea>("Area", null, new { gridType = type });
        // The box is placed by its centre in world space, so x 3.75 with width 5.5 spans 1 to 6.5.
        Scene.Add<CastingPointBox>("Box", area.transform, new { size = new Vector2(width, height) }).transform.position = new Vector3(x, 0f, z);
        return area;
    }

    static string Cells(List<CastingPointMap.Grid> cells)
    {
        return string.Join(" ", cells.Select(c => c.x + "," + c.y));
    }

    [Fact]
    public void Boxes_map_to_cells_once_across_areas_sharing_the_hash()
    {
        HashSet<int> hash = new HashSet<int>();
        List<CastingPointMap.Grid> cells = new List<CastingPointMap.Grid>();

        // x spans 1..6.5 and z 0..2 with cells of 2: columns 0 to 3 and rows 0 and 1.
        Area(CastingPointMap.eGridType.Casting, 3.75f, 1f, 5.5f, 2f).GetMapIndexList(Vector3.zero, new Vector2(2f, 2f), cells, hash);
        Assert.Equal("0,0 1,0 2,0 3,0 0,1 1,1 2,1 3,1", Cells(cells));
        Assert.All(cells, c => Assert.Equal(CastingPointMap.eGridType.Casting, c.gridType));

        // x spans 3..8: only column 4 is new.
        Area(CastingPointMap.eGridType.None, 5.5f, 1f, 5f, 2f).GetMapIndexList(Vector3.zero, new Vector2(2f, 2f), cells, hash);
        // Columns 1 to 3 are already in the hash, and after this call the list holds only the new
        // cells.
        Assert.Equal("4,0 4,1", Cells(cells));
    }

    [Fact]
    public void Areas_are_measured_once_so_later_children_are_ignored()
    {
        CastingPointArea area = Area(CastingPointMap.eGridType.Casting, 1f, 1f, 0f, 0f);
        List<CastingPointMap.Grid> cells = new List<CastingPointMap.Grid>();
        area.GetMapIndexList(Vector3.zero, new Vector2(2f, 2f), cells, new HashSet<int>());

        Scene.Add<CastingPointBox>("Late", area.transform, new { size = new Vector2(20f, 20f) });
        area.GetMapIndexList(Vector3.zero, new Vector2(2f, 2f), cells, new HashSet<int>());
        // A zero-size box at (1, 1) covers only cell 0,0, and the 20 by 20 box added later changes
        // nothing, even with a fresh hash.
        Assert.Equal("0,0", Cells(cells));
    }

    [Fact]
    public void Rod_area_bands_run_along_z_from_the_lower_edge()
    {
        CastingPointFishingRodArea rod = Scene.Add<CastingPointFishingRodArea>("Rod", null, new { size = new Vector2(4f, 10f) });
        rod.transform.position = new Vector3(1f, 0f, 0f);

        // z spans -5 to 5 in five bands of 2, so z 0.5 lies 5.5 above the lower edge, which falls
        // in band 2.
        Assert.Equal(2, rod.GetFishingRodGridGroupIndex(0.5f, 5));

        // The band height comes from the area's own five groups, whatever count is passed.
        rod.GetWorldPosition(2, 10, out Vector2 leftBottom, out Vector2 rightTop);
        // Band 2 spans z -1 to 1, and x spans 1 minus 2 to 1 plus 2.
        Assert.Equal((-1f, -1f, 3f, 1f), (leftBottom.x, leftBottom.y, rightTop.x, rightTop.y));
    }
}
