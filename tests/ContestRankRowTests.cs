/*
 * Checks how a contest ranking row fills in from a ContestRankInfo. It covers the rank sprite or
 * label, the player profile fetched by UID from the test server, the fish length or count, and the
 * reward columns looked up through the contest key. The row is taken from the select popup prefab
 * and every assertion finds widgets by child path, so renaming prefab children breaks these
 * lookups.
 */
using System.Linq;
using Delta.Protocol;
using Xunit;

public class ContestRankRowTests : ServerTest
{
    readonly UI_Contest_UserItem row;
    /// <summary>
    /// tiIndex 1 and ClassOfLevel 1 select the contest entry and level band whose rewards the
    /// assertions expect.
    /// </summary>
    readonly ContestKey key = new ContestKey { tiIndex = 1, ClassOfLevel = 1 };

    public ContestRankRowTests()
    {
        row = ResourcesManager.Instantiate("UI/UI_Contest_SelectPopup").GetComponentInChildren<UI_Contest_UserItem>();
    }

    string Text(string path)
    {
        return row.transform.Find(path).GetComponent<UILabel>().text;
    }

    bool Shown(string path)
    {
        return row.transform.Find(path).gameObject.activeSelf;
    }

    [Fact]
    public void A_ranked_row_shows_rank_profile_fish_length_and_the_rank_rewards()
    {
        row.SetContestRankInfo(key, new ContestRankInfo { Rank = 1, UID = "u2002", Point = 7, FishSize = 1234 }, 150, false);
        // The profile name arrives asynchronously, so the test waits for it before reading any
        // other field.
        Until(() => Text("Name") == "Jiwoo");
        // FishSize 1234 is shown as 12.34cm, so the size value counts hundredths of a centimetre.
        Assert.Equal(("Lv 12", "Carp", "12.34cm"), (Text("Level"), Text("FishName"), Text("FishLength")));
        Assert.Equal("UI_rank1", row.transform.Find("RankSprite").GetComponent<UISprite>().spriteName);
        // Rank 1 uses the sprite instead of the number label, and the picture placeholder stays
        // visible because this profile has no image.
        Assert.True(Shown("RankSprite") && !Shown("RankLabel") && Shown("Picture/None"));
        Assert.Equal(("50", "100", "25", "UI_icon_cash"), (Text("BattleCoin/Label"), Text("EcoPoint/Label"), Text("Goods/Label"), row.mGoodsSprite.spriteName));

        row.SetContestRankInfo(key, new ContestRankInfo { Rank = 1, UID = "u2002", Point = 7, FishSize = 1234 }, 150, false);
        // A second call with the same data still leaves exactly one UI_Item under the slot, so
        // repeated calls replace reward items rather than adding more.
        Assert.Single(Enumerable.Range(0, row.mItemSlot.childCount), i => row.mItemSlot.GetChild(i).GetComponent<UI_Item>() != null);

        row.SetContestRankInfo(key, new ContestRankInfo { Rank = 5, UID = "u3003", Point = 7 }, 150, false);
        // At rank 5 the rank is drawn as text and the reward switches to gold with a thousands
        // separator, while the eco-point column and the item are hidden.
        Assert.Equal(("5", "2,500", "UI_icon_gold"), (Text("RankLabel"), Text("Goods/Label"), row.mGoodsSprite.spriteName));
        Assert.True(Shown("RankLabel") && !Shown("RankSprite") && !Shown("EcoPoint") && !row.mItem.gameObject.activeSelf);
    }

    [Fact]
    public void The_own_row_without_a_rank_loads_the_player_and_counts_fish_in_a_count_contest()
    {
        // Setting the contest type to MaxCount makes the length column show a fish count instead
        // of a size.
        kSingletonPersistent<TableManager>.Instance.contest.GetData(1).Type = (int)TableExtension.ContestType.MaxCount;
        Global.account.userInfo.UID = "u1001";
        // For the own row with no rank info, the player is still loaded through the account UID,
        // and the row shows dashes with every reward column hidden.
        row.SetContestRankInfo(key, null, 0, true);
        Until(() => Text("Name") == "Haneul");
        Assert.Equal(("-", "- fish"), (Text("RankLabel"), Text("FishLength")));
        Assert.False(Shown("Goods") || Shown("BattleCoin") || Shown("EcoPoint"));

        row.SetContestRankInfo(key, new ContestRankInfo { Rank = 2, UID = "u1001", Point = 1234 }, 1, true);
        // In a count contest Point holds the count, so 1234 reads as "1,234 fish".
        Assert.Equal("1,234 fish", Text("FishLength"));
    }

    [Fact]
    public void A_profile_picture_is_loaded_from_its_url()
    {
        using (LocalHttp pictures = new LocalHttp())
        {
            // The picture is served from a local HTTP server that the using block stops when the
            // test ends.
            pictures.Routes["/face.png"] = (request, response) => "png";
            Server.State["Users"][0]["ProfileImgUrl"] = pictures.Url + "face.png";
            row.SetContestRankInfo(key, new ContestRankInfo { Rank = 9, UID = "u2002" }, 1, false);
            // The texture loads asynchronously, and once it is set the None placeholder is hidden.
            Until(() => row.transform.Find("Picture/Texture").GetComponent<UITexture>().mainTexture != null);
            Assert.False(Shown("Picture/None"));
        }
    }
}
