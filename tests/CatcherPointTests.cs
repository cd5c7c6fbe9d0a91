/*
 * Checks CatcherDataManager with two catcher points in the scene, table indices 1 and 2, bound to
 * catcher infos 11 (Normal) and 12 (VIP). The tests cover lookup, timed state and the start
 * effect, tap handling through popups, and push records saved to a file and reloaded by a new
 * manager instance.
 */
using System.IO;
using System.Linq;
using Delta.Protocol;
using UnityEngine;
using Xunit;

public class CatcherPointTests : EngineTest
{
    static CatcherDataManager Manager { get { return kSingletonPersistent<CatcherDataManager>.Instance; } }

    public CatcherPointTests()
    {
        Scene.Add<UI_PopupManager>("UI Root");
        Scene.Add<CatcherPointInfo>("Point1", null, new { catcherTableIndex = 1 });
        Scene.Add<CatcherPointInfo>("Point2", null, new { catcherTableIndex = 2 });
        Manager.catcherInfoList.Add(new CatcherInfo { idx = 11, tiCatcher = 1, type = (int)CatcherInfo.eType.Normal });
        Manager.catcherInfoList.Add(new CatcherInfo { idx = 12, tiCatcher = 2, type = (int)CatcherInfo.eType.VIP });
        // Applying info 11 up front binds point 1 to it before every test.
        Manager.SetCatcherInfo(Manager.GetCatcherInfo(11));
    }

    UI_CatcherPoint Ui(int idx)
    {
        return Manager.GetCatcherPointByIdx(idx).gameObject.GetComponentInChildren<UI_CatcherPoint>();
    }

    static string PopupText<T>() where T : Component
    {
        Assert.True(UI_PopupManager.sIsTopPopup<T>());
        T popup = UnityEngine.Object.FindObjectsOfType<T>().Last();
        // Reads the Title label, then the Message label for a message popup or the State label
        // otherwise, from the last popup of that type found.
        return popup.transform.Find("Title").GetComponent<UILabel>().text + " / " + popup.transform.Find(typeof(T) == typeof(UI_MessagePopup) ? "Message" : "State").GetComponent<UILabel>().text;
    }

    [Fact]
    public void Points_follow_their_catcher_info_and_are_found_by_idx_and_type()
    {
        Assert.Equal(12, Manager.GetCatcherInfo(CatcherInfo.eType.VIP).idx);
        Assert.Equal("Point2", Manager.GetCatcherPointByIdx(12).name);
        Assert.Null(Manager.GetCatcherPointByTableIndex(3));
        Assert.Null(Manager.GetCatcherInfo(CatcherInfo.eType.Cash_1));

        // With stTime before Now and fiTime after it, the catcher counts as in progress, which
        // shows ingObject.
        Manager.SetCatcherInfo(new CatcherInfo { idx = 11, tiCatcher = 1, stTime = Now - 10, fiTime = Now + 100 });
        Assert.True(Ui(11).ingObject.activeSelf);
        // SetCatcherInfo does not add an idx that is missing from catcherInfoList.
        Manager.SetCatcherInfo(new CatcherInfo { idx = 99, tiCatcher = 1 });
        Assert.Null(Manager.GetCatcherInfo(99));

        Manager.FinishCatcherPoint(11);
        // Finishing removes the info and leaves no active object named Point1 to find.
        Assert.False(GameObject.Find("Point1") != null);
        Assert.Null(Manager.GetCatcherInfo(11));
    }

    [Fact]
    public void The_start_effect_holds_back_the_in_progress_look_until_it_ends()
    {
        Manager.ShowCatcherStartEffect(12);
        Assert.True(Ui(12).startEffectObject.activeSelf);
        Assert.True(Ui(12).startEffectParticle.isPlaying);

        Manager.SetCatcherInfo(new CatcherInfo { idx = 12, tiCatcher = 2, type = 1, stTime = Now - 1, fiTime = Now + 100 });
        // While the start effect runs it holds back the in-progress look, which appears only after
        // twenty frames.
        Assert.False(Ui(12).ingObject.activeSelf);
        for (int i = 0; i < 20; i++)
            PlayerLoop.Frame();
        Assert.True(Ui(12).ingObject.activeSelf);
    }

    [Fact]
    public void A_tap_without_a_catcher_item_at_start_opens_the_message_else_the_catcher_popup()
    {
        Ui(11).gameObject.SendMessage("OnClick");
        Assert.Equal("Notice / You need a catcher item to set up a catcher.", PopupText<UI_MessagePopup>());
        UI_PopupManager.sClose();

        // Having item table index 7001 in the inventory makes the tap open the catcher popup
        // instead of the notice.
        Global.myInventory.SetItems(new[] { new Item { TableIndex = 7001 } });
        Ui(11).gameObject.SendMessage("OnClick");
        Assert.Equal("Catcher 11 (point 1) / Ready", PopupText<UI_CatcherPopup>());

        Manager.SelectCatcherPoint(12);
        Assert.Equal("Catcher 12 (point 2) / Ready", PopupText<UI_CatcherPopup>());
    }

    [Fact]
    public void Push_records_survive_a_restart_and_expired_ones_are_dropped()
    {
        Manager.AddCatcherPushInfo(1, Now + 3600, "push-1");
        Manager.AddCatcherPushInfo(2, Now - 10, "push-2");
        Manager.AddCatcherPushInfo(3, Now + 60, "push-3");
        Manager.RemoveCatcherPushInfo(3);
        Assert.True(File.Exists(Path.Combine(DataPath, "savetuningcatcherinfo.bytes")));

        CatcherDataManager first = Manager;
        // Destroying the manager's object makes the singleton create a fresh instance, which reads
        // the saved records when Init is called.
        UnityEngine.Object.Destroy(first.gameObject);
        CatcherDataManager restarted = Manager;
        Assert.NotSame(first, restarted);
        restarted.Init();
        // Record 2 had expired before the reload and record 3 was removed, so both give an empty
        // string.
        Assert.Equal(("push-1", "", ""), (restarted.GetCatcherPushInfoToID(1), restarted.GetCatcherPushInfoToID(2), restarted.GetCatcherPushInfoToID(3)));
    }
}
