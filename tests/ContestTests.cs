/*
 * Runs the contest entry flow through the lobby UI. The contest button opens the tier tiles, and
 * tapping a tile checks the level band, open days and gold. Yes on the confirm popup enters the
 * contest, spends the fee, starts stage 101 and leaves the lobby. Tap advances one frame after
 * each click, and Message reads and then closes the generic popup so the next tap starts clean.
 * Every failed path must leave the gold, the tracked events and the lobby unchanged.
 */
using System;
using Delta.Protocol;
using UnityEngine;
using Xunit;

public class ContestTests : ServerTest
{
    /// <summary>
    /// These are full scene paths for GameObject.Find, which only returns active objects, so a
    /// closed popup reads as null.
    /// </summary>
    const string Popups = "UI Root/";
    const string Tiles = Popups + "UI_Contest_SelectPopup(Clone)/";
    const string Confirm = Popups + "UI_Contest_MessagePopup(Clone)/";

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static void Tap(string path)
    {
        GameObject.Find(path).SendMessage("OnClick");
        // One frame lets handlers that act on the next update finish before the assertions run.
        PlayerLoop.Frame();
    }

    static string Message()
    {
        string text = Text(Popups + "UI_MessagePopup(Clone)/Message");
        // The popup has to be closed here, or it would sit over the result of the next tap.
        UI_PopupManager.sClose();
        return text;
    }

    void OpenContests()
    {
        Scene.BuildLobby();
        // Waits for the first user info update so that the level and gold checks see the server's
        // account values.
        Until(() => Global.account.firstUserInfoUpdated);
        Tap("Lobby/ContestButton");
    }

    [Fact]
    public void Tiles_show_their_band_fee_and_fish_and_a_click_checks_opening_level_and_gold()
    {
        OpenContests();
        // Tier 4 has no upper level bound, which is shown as "Lv 30 ~".
        Assert.Equal(("Lv 10 ~ Lv 19", "Lv 30 ~", "1,000"), (Text(Tiles + "Tier2/Level"), Text(Tiles + "Tier4/Level"), Text(Tiles + "Tier4/Fee/Label")));
        Assert.Equal("Contest_Carp_1", GameObject.Find(Tiles + "Tier1/Fish").GetComponent<UITexture>().mainTexture.name);

        Tap(Tiles + "Tier2");
        Assert.Equal("Your level is not in this tier.", Message());

        // With 40 gold against the 100 entry fee, the message names the 60-gold shortfall.
        Global.account.userInfo.Gold = 40;
        Tap(Tiles + "Tier1");
        Assert.Equal("You need 60 more gold. Exchange cash for gold in the shop.", Message());

        // Gold is still only 40, yet the closed message is shown, so open days are checked before
        // gold.
        kSingletonPersistent<TableManager>.Instance.contest.GetData(1).OpenDays = 0;
        Tap(Tiles + "Tier1");
        Assert.Equal("This contest is not open now.", Message());
    }

    [Fact]
    public void Confirming_enters_the_contest_starts_the_stage_and_goes_to_game_play()
    {
        OpenContests();
        Tap(Tiles + "Tier1");
        Assert.Equal(("Carp contest, tier 1", "Entry fee: 100 gold", "Enter the contest?"), (Text(Confirm + "Title"), Text(Confirm + "SubTitle"), Text(Confirm + "Message")));
        // The confirm popup lists the reward ranges for tier 1 along with one reward item.
        Assert.Equal(("x1", "10 ~ 50", "20 ~ 100", "5 ~ 25"), (Text(Confirm + "ItemSlot/UI_Item(Clone)/Count"), Text(Confirm + "BattleCoin"), Text(Confirm + "Eco"), Text(Confirm + "Cash")));

        // No closes only the confirm popup and leaves the tier tiles open.
        Tap(Confirm + "NoButton");
        Assert.Null(GameObject.Find(Confirm + "Title"));
        Assert.NotNull(GameObject.Find(Tiles + "Tier1"));

        Tap(Tiles + "Tier1");
        Tap(Confirm + "YesButton");
        Until(() => Lobby.singletone == null);
        Assert.Equal(101, Global.playStageIndex);
        // Entry takes 100 of 5000 gold on both the client and the server, and one stamina.
        Assert.Equal((4900, 4900, 19), (Global.account.userInfo.Gold, (int)Server.State["UserInfo"]["Gold"], Global.account.userInfo.Stamina));
        Assert.Equal(new[] { "Gold_Spend/ContestEnter/Lv.1/100" }, ValuePotionManager.trackedEvents);
        // The key saved with today's date is what later visits use to detect a re-entry.
        Assert.Equal((DateTime.Today.Day, 1, 1), (Global.LastContestKey.Day, Global.LastContestKey.tiIndex, Global.LastContestKey.ClassOfLevel));
    }

    [Fact]
    public void A_failed_stage_start_keeps_the_gold_and_the_lobby()
    {
        // Zero stamina makes the stage start fail after the confirm, and the test checks that
        // nothing was charged or tracked.
        Server.State["UserInfo"]["Stamina"] = 0;
        OpenContests();
        Tap(Tiles + "Tier1");
        Tap(Confirm + "YesButton");
        Until(() => GameObject.Find(Popups + "LoadingCircle") == null);
        // One frame after the loading circle disappears gives any follow-up handling time to run.
        PlayerLoop.Frame();
        Assert.NotNull(Lobby.singletone);
        Assert.Equal((5000, 5000), (Global.account.userInfo.Gold, (int)Server.State["UserInfo"]["Gold"]));
        Assert.Empty(ValuePotionManager.trackedEvents);
    }

    [Fact]
    public void A_tier_entered_today_asks_for_re_entry_at_once_and_no_closes_both_popups()
    {
        DateTime today = DateTime.Today;
        // A key for today on tier 1, class 2 makes the selection open straight into a re-entry
        // confirm for tier 2 with a 300 fee.
        Global.LastContestKey = new ContestKey { Year = today.Year, Month = today.Month, Day = today.Day, tiIndex = 1, ClassOfLevel = 2 };
        OpenContests();
        Assert.Equal(("Re-entry fee: 300 gold", "Enter this tier again?"), (Text(Confirm + "SubTitle"), Text(Confirm + "Message")));
        Assert.NotNull(GameObject.Find(Tiles + "Tier2/Participating"));

        Tap(Confirm + "NoButton");
        // Unlike the first-entry confirm, No here closes the tier tiles as well.
        Assert.Null(GameObject.Find(Tiles + "Tier2"));
    }

    [Fact]
    public void Entry_stops_without_a_rod_line_and_bait()
    {
        OpenContests();
        // Taking every item with table index 3001 out of the inventory removes the bait, so the
        // entry stops before any contest key is saved.
        Global.myInventory.items.RemoveAll(i => i.TableIndex == 3001);
        Tap(Tiles + "Tier1");
        Tap(Confirm + "YesButton");
        for (int i = 0; i < 10; i++)
            PlayerLoop.Frame();
        Assert.True(Logged("no bait"));
        Assert.Null(Global.LastContestKey);
        Assert.Null(GameObject.Find(Confirm + "Title"));
        Assert.NotNull(Lobby.singletone);
    }
}
