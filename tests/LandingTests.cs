/*
 * Tests the landing phase of play. Fish.Init derives HP and armour from the fish table, the stage
 * and the equipped line, and SetDamage, AddHP and SetHPByRate move HP and the HUD labels. Stress
 * builds against a limit drawn at random, LandingControlDataManager blends table values, and the
 * dmgrate console command sets AdminOverride only during a session. Play builds the scene for
 * stage 101 and caches the current fish. AdminOverride.dmgrate is static and cleared in the
 * constructor so that one test's override cannot leak into the next.
 */
using Delta.Protocol;
using Table;
using UnityEngine;
using Wenzil.Console;
using Xunit;

public class LandingTests : EngineTest
{
    static TableManager Tables { get { return kSingletonPersistent<TableManager>.Instance; } }

    static string Hud(string name)
    {
        return GameObject.Find("UI Root/" + name).GetComponent<UILabel>().text;
    }

    static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    Fish fish;

    public LandingTests()
    {
        Scene.Add<TableManager>("TableManager");
        Global.playStageIndex = 101;
        AdminOverride.dmgrate = null;
    }

    void Play()
    {
        Scene.BuildPlay();
        fish = Fish.current;
    }

    [Fact]
    public void Init_takes_hp_and_armour_from_the_tables_the_stage_and_the_equipped_line()
    {
        Play();
        // (400 + 300 mm x 2) x FHpContVal 1.2 x the stage's 1.5 = 1800, armour 10 percent.
        fish.Init(Tables.fish.GetData(2), 30f, 0, 0.5f);
        // The fourth argument 0.5 starts the fish at half of 1800, so CurrentHP is 900 and the
        // label reads 50% while the armour label is still full.
        Assert.Equal((900f, true, 2u), (fish.CurrentHP, fish.HaveSteelScale(), fish.getLandingTensionTableIndex));
        Assert.Equal(("50%", "100%"), (Hud("FishHP"), Hud("SteelScale")));

        // The line lets the bass's sure extra HP through: 5 percent more, and more armour with it.
        Global.myInventory.SetItems(new[] { new Item { TableIndex = 2001 } });
        Global.fishingSlot.ItemClassifyInBag();
        fish.Init(Tables.fish.GetData(2), 30f, 0, 1f, true);
        Assert.Equal((1890f, false), (fish.CurrentHP, fish.HaveSteelScale()));
        fish.SetDamage(100f, false);
        // With no steel scale left to absorb it, the whole hit comes off HP: 1890 - 100 = 1790.
        Assert.Equal(1790f, fish.CurrentHP);

        // Without a stage its multiplier is 1: 1200, and 1260 with the line.
        UnityEngine.Object.Destroy(Stage.current.gameObject);
        fish.Init(Tables.fish.GetData(2), 30f, 0, 1f, true);
        Assert.Equal((1260f, "100%"), (fish.CurrentHP, Hud("FishHP")));
    }

    [Fact]
    public void Hits_strip_armour_before_hp_scale_with_dmgrate_and_stop_when_the_fish_is_dead()
    {
        Play();
        fish.Init(Tables.fish.GetData(2), 30f, 0, 1f);
        fish.SetDamage(100f);
        // The first hit lands on the armour only, so HP stays 1800 while the scale label falls to
        // 45%.
        Assert.Equal((1800f, "45%", "-100"), (fish.CurrentHP, Hud("SteelScale"), Hud("Damage")));
        Assert.True(Shown("UI Root/DamageEffect"));

        fish.SetDamage(100f, false, true);
        // A critical hit adds one "!" to the damage text and shows its own effect, and HP is still
        // untouched.
        Assert.Equal((1800f, "-100!"), (fish.CurrentHP, Hud("Damage")));
        Assert.True(Shown("UI Root/CriticalDamageEffect"));

        fish.SetDamage(300f, false, true, true);
        // A double critical is marked "!!", and with the armour gone HP drops by the full 300, to
        // 1500.
        Assert.Equal((1500f, "84%", "-300!!"), (fish.CurrentHP, Hud("FishHP"), Hud("Damage")));
        Assert.True(Shown("UI Root/DoubleCriticalDamageEffect"));

        AdminOverride.dmgrate = 50;
        fish.SetDamage(200f, true);
        // The override of 50 halves the 200 hit: 1500 - 100 = 1400.
        Assert.Equal(1400f, fish.CurrentHP);

        fish.SetDamage(5000f);
        fish.SetDamage(10f);
        // At 50 percent the 5000 hit shows as -2500 and takes HP to zero, and the 10 hit after
        // death changes nothing, not even the label.
        Assert.Equal((0f, "-2500"), (fish.CurrentHP, Hud("Damage")));
    }

    [Fact]
    public void Recovery_is_not_capped_and_full_hp_means_105_percent()
    {
        Play();
        fish.Init(Tables.fish.GetData(2), 30f, 0, 1f);
        fish.AddHP(0.04f);
        // 4 percent of 1800 is 72, and 1872 is still short of 1890, the 105 percent that counts as
        // full; the next one percent reaches it.
        Assert.Equal(("+72", false), (Hud("Recovery"), fish.IsFullHP()));
        fish.AddHP(0.01f);
        Assert.True(fish.IsFullHP());
        fish.SetHPByRate(0.25f);
        // Rates are taken against 1800, so 0.25 gives 450.
        Assert.Equal(("25%", 450f), (Hud("FishHP"), fish.CurrentHP));
    }

    [Fact]
    public void Stress_adds_decays_relieves_and_breaches_a_drawn_limit_and_the_rod_warns_before_it()
    {
        Play();
        // Equal bounds pin the drawn stress limit at 3, which makes the warning point
        // deterministic.
        Scene.Set(fish, new { stressStrength = 30f, stressLimitRandomMin = 3f, stressLimitRandomMax = 3f });
        PlayerLoop.Frame();
        fish.AddStress(1f);
        fish.AddStress(1f);
        Assert.False(fish.IsOverStressLimit());
        PlayerLoop.Frame();
        Assert.False(Shown("FishingRod/ForceMaxEffect"));

        fish.AddStress(1f);
        PlayerLoop.Frame();
        // The third add reaches the limit of 3 and the rod shows its max-force warning, while
        // IsOverStressLimit was still false at 2.
        Assert.True(Shown("FishingRod/ForceMaxEffect"));
        Assert.Equal("FishStress: 3", GameObject.Find("UI Root/Debug_EasyLanding(Clone)/FishStress").GetComponent<UILabel>().text);

        for (int i = 0; i < 5; i++)
            fish.AddStress(1f);
        // Five more adds leave stress at 5 rather than 8, and over the limit.
        Assert.Equal(5f, fish.GetStress(), 3);
        Assert.True(fish.IsOverStressLimit());
        fish.RelieveStress();
        fish.FreeStress();
        // Relieving and then freeing leaves 0.4 of stress.
        Assert.Equal(0.4f, fish.GetStress(), 3);

        float before = fish.CustomTime.time;
        fish.OnPause();
        for (int i = 0; i < 3; i++)
            PlayerLoop.Frame();
        // While paused, the fish's own clock does not advance across frames.
        Assert.Equal(before, fish.CustomTime.time);
        fish.OnResume();
        for (int i = 0; i < 3; i++)
            PlayerLoop.Frame();
        // After resuming, three frames move the clock forward by 0.1 seconds in total.
        Assert.Equal(before + 0.1f, fish.CustomTime.time, 3);
    }

    [Fact]
    public void Landing_settings_blend_fish_and_rod_by_size_read_play_info_and_show_the_overlay()
    {
        Play();
        LandingControlDataManager landing = LandingControlDataManager.singletone;
        delta_T_FishingRod.Data rod = Tables.fishingRod.GetData(1);
        // This sets the carp at 40 cm with the fourth argument 2 and rod 1, and the overlay echoes
        // them as "Carp / 40.00cm / 2".
        landing.SetDataToFishTable(Tables.fish.GetData(1), rod, 40f, 2);
        Assert.Equal((1.5f, 1.5f, 60f, 7.5f, 2.5f, 5f), (landing.MoveAnimationSpeed, landing.SecondAddPullMoveForce, landing.PullMoveMaxForce, landing.AddSecondTensionValue, landing.PatternChangeTimeMin, landing.PatternChangeTimeMax));
        Assert.Equal("Carp / 40.00cm / 2", GameObject.Find("UI Root/Debug_EasyLanding(Clone)/FishInfo").GetComponent<UILabel>().text);

        landing.SetDataToFishTable(null, rod, 20f, 2);
        // A null fish keeps the MoveAnimationSpeed set by the previous call.
        Assert.Equal(1.5f, landing.MoveAnimationSpeed);

        landing.SetDataToPlayInfoTable();
        Assert.Equal((0.6f, 1.2f, 9f, -1.5f, 2.5f, 90f), (landing.StartAnimationSpeed, landing.RisingAnimationSpeed, landing.LandingFailedFar, landing.LandingSuccessNear, landing.NotInputLandingFailTime, landing.StartLerfAniSpeedRange));
        Assert.Equal((12f, 1f, 0.7f, 95f, 1.5f), (landing.EndLerfAniSpeedRange, landing.StartSpeedDownRange, landing.EndSpeedDownRange, landing.LandingFailedTension, landing.PatternChangeTension));

        landing.isEasyLanding = false;
        PlayerLoop.Frame();
        // Turning easy landing off hides the debug overlay on the next frame.
        Assert.False(Shown("UI Root/Debug_EasyLanding(Clone)"));
    }

    [Fact]
    public void Dmgrate_is_set_only_in_a_landing_session_and_a_bare_call_cancels_it()
    {
        // Outside a landing session the command refuses and leaves the override null.
        Assert.Equal("not in game.", ConsoleCommands.Execute("dmgrate 50"));
        Assert.Null(AdminOverride.dmgrate);

        Play();
        Assert.Equal("데미지 레이트가 50으로 설정되었습니다.", ConsoleCommands.Execute("dmgrate 50"));
        Assert.Equal(50, AdminOverride.dmgrate);
        Assert.Equal("damage rate override canceled.", ConsoleCommands.Execute("dmgrate"));
        Assert.Null(AdminOverride.dmgrate);
        // The first bare call cancels the override, and a second one has nothing to cancel and
        // ends with the usage text.
        Assert.EndsWith("usage: dmgrate", ConsoleCommands.Execute("dmgrate"));
    }

    [Fact]
    public void The_tip_flag_follows_the_tip_popup()
    {
        UI_LandingPlayingTipPopup tip = Scene.Add<UI_LandingPlayingTipPopup>("Tip");
        // The static flag is set as soon as the popup exists and cleared when its object is
        // deactivated.
        Assert.True(FishBob.isOpenLandingTipPopup);
        tip.gameObject.SetActive(false);
        Assert.False(FishBob.isOpenLandingTipPopup);
    }

    [Fact]
    public void Equipment_on_the_bob_keeps_earlier_indexes_for_empty_slots()
    {
        UsedEquipmentOnBob used = new UsedEquipmentOnBob { baitItemTableIndex = 9, lineItemTableIndex = 8 };
        used.CopyFrom(new ItemSetUsedForCasting { bait = new Item { TableIndex = 3001 }, hook = new Item { TableIndex = 4001 }, bob = new Item { TableIndex = 5001 }, chemi = new Item { TableIndex = 6001 } });
        // Slots present in the cast set overwrite the stored indexes, the absent line keeps 8, and
        // a null set changes nothing.
        Assert.Equal((3001u, 8u, 4001u, 5001u, 6001u), (used.baitItemTableIndex, used.lineItemTableIndex, used.hookItemTableIndex, used.bobItemTableIndex, used.chemiItemTableIndex));
        used.CopyFrom(null);
        Assert.Equal(3001u, used.baitItemTableIndex);
    }
}
