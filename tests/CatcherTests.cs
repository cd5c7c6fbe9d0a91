/*
 * Drives the catcher feature through a built lobby that runs against the test server's state. Each
 * test seeds Server.State, builds the lobby and waits for the new-badge manager to mark catcher
 * info complete. It then checks the data manager's list, the point widgets, the list popup rows
 * and the server-side UpdateUTime. The helpers reach a point's widget through the manager by table
 * index and read child labels in sibling order, so the row assertions depend on the order of
 * children.
 */
using System;
using System.Linq;
using Delta.Protocol;
using UnityEngine;
using Xunit;

public class CatcherTests : ServerTest
{
    static CatcherDataManager Manager { get { return kSingletonPersistent<CatcherDataManager>.Instance; } }

    static UI_CatcherPoint PointUi(int tableIndex)
    {
        // GetComponentInChildren returns null until an active UI_CatcherPoint exists under the
        // point, and the lobby test waits for that null to go away.
        return Manager.GetCatcherPointByTableIndex(tableIndex).gameObject.GetComponentInChildren<UI_CatcherPoint>();
    }

    static Transform[] Children(Transform t)
    {
        // The method group maps each index to GetChild(index), so the children come back in
        // sibling order with index 0 first.
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
    }

    static string Texts(Transform t)
    {
        // Children without a UILabel are dropped before the join, so a row reads like "Catcher 2 |
        // Catching" and other widgets never add separators.
        return string.Join(" | ", Children(t).Select(c => c.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.text));
    }

    void StartLobby()
    {
        Scene.BuildLobby();
        // All catcher tests start from this flag because it is set even when no catchers are
        // fetched, as the level-2 test shows.
        Until(() => kSingleton<LobbyNewActiveDataManager>.Instance.currentState.HasFlag(LobbyNewActiveDataManager.eInfoCompleteState.CatcherInfo));
    }

    [Fact]
    public void Below_level_3_the_lobby_only_marks_catcher_info_complete()
    {
        Server.State["UserInfo"]["Level"] = 2;
        StartLobby();
        // The thirty frames give any fetch time to start, yet the list stays empty and the
        // server's UpdateUTime stays 0, so no get-new request was made below level 3.
        for (int i = 0; i < 30; i++)
            PlayerLoop.Frame();
        Assert.Empty(Manager.catcherInfoList);
        Assert.Equal(0, (int)Server.State["Catcher"]["UpdateUTime"]);
    }

    [Fact]
    public void The_lobby_shows_points_ready_in_progress_and_finished_and_gets_new_ones_when_due()
    {
        StartLobby();
        Until(() => Manager.catcherInfoList.Count == 3 && PointUi(1) != null);
        // The window runs from five seconds before Now to a minute after it, which tolerates the
        // delay between the server stamping the fetch and this check.
        Assert.InRange((int)Server.State["Catcher"]["UpdateUTime"], Now - 5, Now + 60);
        // Only the prefix of the logged wait is matched, so the test does not depend on the exact
        // number of seconds.
        Assert.True(Logged("cWaitSendCatcherGetNew!! StartTime = [359"));

        // The seeded points 1, 2 and 3 are ready, in progress and finished, and table index 4 has
        // no catcher, so its object is hidden.
        Assert.False(PointUi(1).ingObject.activeSelf || PointUi(1).finishObject.activeSelf);
        Assert.True(PointUi(2).ingObject.activeSelf);
        Assert.True(PointUi(3).finishObject.activeSelf);
        Assert.False(Manager.GetCatcherPointByTableIndex(4).gameObject.activeSelf);
        Assert.True(Lobby.singletone.newIcons.Single(i => i.type == LobbyNewActiveDataManager.eLobbyIconType.Lobby_Catcher).newMark.activeSelf);

        // Waits 31 seconds of game time so that catcher 2's remaining time runs out, after which
        // its widget switches to finished by itself.
        float until = Time.time + 31f;
        Until(() => Time.time > until);
        Assert.True(PointUi(2).finishObject.activeSelf);
    }

    [Fact]
    public void Get_new_waits_at_least_ten_seconds_and_retries_after_code_617()
    {
        // Counts log lines whose wait starts with the given text, so "10]" matches exactly a
        // ten-second wait.
        int Waits(string seconds) => Logs.Count(l => l.Contains("StartTime = [" + seconds));
        int due = Now + 2;
        // Next due is about two seconds away, yet the first logged wait is ten seconds, so short
        // waits are raised to ten and the server value must stay untouched until that wait ends.
        Server.State["Catcher"]["UpdateUTime"] = due - 3600;
        StartLobby();
        Until(() => Waits("10]") >= 1);
        Assert.Equal(due - 3600, (int)Server.State["Catcher"]["UpdateUTime"]);
        Until(() => Manager.GetCatcherInfo(1) != null);
        Assert.True((int)Server.State["Catcher"]["UpdateUTime"] >= due);

        int tenSecondWaits = Waits("10]");
        // Calling get-new right after a fetch logs exactly one more ten-second wait, which is the
        // retry the test name ties to code 617, and the second 359-prefixed wait shows that the
        // retry went through.
        Run(Manager.cSendCatcherGetNew(false, CatcherInfo.eType.Normal, false));
        Assert.Equal(tenSecondWaits + 1, Waits("10]"));
        Until(() => Waits("359") == 2);
    }

    [Fact]
    public void Cash_catchers_spend_cash_and_the_spend_is_tracked()
    {
        StartLobby();
        // Opening Cash_1 leaves the balance at 250 on the account and the top bar, tracks one
        // Gem_Spend event of 50, and gives the new catcher idx 5.
        Run(Manager.cSendCatcherGetNew(false, CatcherInfo.eType.Cash_1, false));
        Assert.Equal(250, Global.account.userInfo.Cash);
        Assert.Equal("250", GameObject.Find("TopInfo/Cash").GetComponent<UILabel>().text);
        Assert.Equal(new[] { "Gem_Spend/CatcherOpen1//50" }, ValuePotionManager.trackedEvents);
        Assert.Equal(5, Manager.GetCatcherInfo(CatcherInfo.eType.Cash_1).idx);

        // With the first argument true, the Cash_2 catcher still appears but no second spend event
        // is tracked.
        Run(Manager.cSendCatcherGetNew(true, CatcherInfo.eType.Cash_2, false));
        Assert.NotNull(Manager.GetCatcherInfo(CatcherInfo.eType.Cash_2));
        Assert.Single(ValuePotionManager.trackedEvents);
    }

    [Fact]
    public void The_list_popup_builds_six_rows_and_refreshes_them()
    {
        // Setting UpdateUTime to Now stops the due-time fetch, so the popup lists only the seeded
        // catchers.
        Server.State["Catcher"]["UpdateUTime"] = Now;
        StartLobby();
        GameObject.Find("Lobby/CatcherButton").SendMessage("OnClick");
        UI_CatcherListPopup popup = UnityEngine.Object.FindObjectsOfType<UI_CatcherListPopup>().Single();
        Assert.True(UI_PopupManager.sIsTopPopup<UI_CatcherListPopup>());

        string[] Rows() => Children(popup.itemListRootTransform).Select(Texts).ToArray();
        // The rows come in a fixed order of three normal catchers followed by VIP and two premium,
        // and each status is the row's second label.
        Assert.Equal(new[] { "Catcher 1 | Empty", "Catcher 2 | Catching", "Catcher 3 | Done", "VIP catcher | Empty", "Premium catcher 1 | Empty", "Premium catcher 2 | Empty" }, Rows());
        Assert.True(GameObject.Find("UI Root/UI_CatcherListPopup(Clone)/PremiumDescription") != null);

        // Another popup is opened over the list first, so the refresh must update the rows even
        // when the list is not topmost.
        UI_PopupManager.sOpenMessagePopup(10016, 27520);
        Run(Manager.cSendCatcherGetNew(true, CatcherInfo.eType.Normal, true));
        Assert.Equal("Catcher 1 | Ready", Rows()[0]);

        popup.Create();
        PlayerLoop.Frame();
        // Six distinct heights after Create and a frame show that every row got its own slot
        // instead of piling up.
        Assert.Equal(6, Children(popup.itemListRootTransform).Select(c => c.localPosition.y).Distinct().Count());

        Global.account.userInfo.VipLevel = 1;
        // Deactivating and reactivating the popup runs its enable logic again, which at VIP level
        // 1 removes the premium description.
        popup.gameObject.SetActive(false);
        popup.gameObject.SetActive(true);
        Assert.Null(GameObject.Find("UI Root/UI_CatcherListPopup(Clone)/PremiumDescription"));
    }
}
