/*
 * Checks fish book tiles that are built from the prefab with SetFishData and judged against the
 * account's FishBook list. Caught fish show their name, full colour and an enabled button, and
 * they open an info popup. Unknown fish show "?", stay dimmed and disabled, and open nothing.
 * Shows joins the name, icon, button state and red channel into one string so that each case is a
 * single comparison.
 */
using System.Linq;
using Delta.Protocol;
using UnityEngine;
using Xunit;

public class FishBookTests : EngineTest
{
    static UI_FishBookFish Tile(uint book, int order, int grade, uint fish)
    {
        UI_FishBookFish tile = ResourcesManager.Instantiate("UI/UI_FishBookFish").GetComponent<UI_FishBookFish>();
        tile.SetFishData(book, order, grade, fish);
        return tile;
    }

    static string Shows(UI_FishBookFish tile)
    {
        return string.Join(" ", tile.mNameLabel.text, tile.mIconTexture.mainTexture.name, tile.mButton.isEnabled, tile.GetComponent<UIWidget>().color.r);
    }

    public FishBookTests()
    {
        Scene.Add<UI_PopupManager>("UI Root");
        // Each test starts from this single entry for book 1 unless it replaces the array.
        Global.account.userInfo.FishBook = new[] { new FishBookInfo { TableIndex = 1, CatchedFish = 5 } };
    }

    [Fact]
    public void Caught_fish_show_their_name_and_open_their_info_unknown_ones_do_not()
    {
        UI_FishBookFish caught = Tile(1, 2, 3, 3);
        Assert.Equal("Catfish Fish_Catfish True 1", Shows(caught));
        Assert.Equal("UI_grade3", caught.mItemGradeInfo.gradeSprite.spriteName);
        caught.gameObject.SendMessage("OnClick");
        Assert.Equal("Catfish", GameObject.Find("UI Root/UI_FishBook_Info(Clone)/Name").GetComponent<UILabel>().text);
        UI_PopupManager.sClose();

        UI_FishBookFish unknown = Tile(1, 1, 2, 2);
        // The icon is still assigned for an unknown fish, and only the name, button, colour and
        // click behaviour differ.
        Assert.Equal("? Fish_Bass False 0", Shows(unknown));
        unknown.gameObject.SendMessage("OnClick");
        Assert.Null(GameObject.Find("UI Root/UI_FishBook_Info(Clone)"));
    }

    [Fact]
    public void The_lobby_button_lays_out_a_tile_for_each_fish_of_the_first_page()
    {
        Lobby lobby = Scene.Add<Lobby>("Lobby");
        lobby.enabled = false;
        // SendMessage calls OnClick_FishBook directly, so the disabled Lobby component does not
        // block the popup.
        lobby.gameObject.SendMessage("OnClick_FishBook");
        PlayerLoop.Frame();
        Transform grid = GameObject.Find("UI Root/UI_FishBookPopup(Clone)/Grid").transform;
        // Three distinct row heights show that the grid placed the first page's tiles in three
        // rows.
        Assert.Equal(3, Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).localPosition.y).Distinct().Count());
    }

    [Fact]
    public void A_later_page_reached_counts_every_fish_of_the_page_before_as_caught()
    {
        // An entry for book 2 makes book 1's fish count as caught even with CatchedFish 0, while
        // an empty array leaves them unknown.
        Global.account.userInfo.FishBook = new[] { new FishBookInfo { TableIndex = 2, CatchedFish = 0 } };
        Assert.Equal("Bass Fish_Bass True 1", Shows(Tile(1, 1, 2, 2)));

        Global.account.userInfo.FishBook = new FishBookInfo[0];
        Assert.Equal("? Fish_Carp False 0", Shows(Tile(1, 0, 1, 1)));
    }
}
