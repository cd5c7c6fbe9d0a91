/*
 * Checks UIButtonSoundPlay by building a button set up for one trigger and sound table id, sending
 * events such as OnClick, OnHover and OnPress through SendMessage, and asking SoundManager whether
 * that id is playing. Each check stops the sound afterwards, so the next check sees only the
 * result of its own event.
 */
using UnityEngine;
using Xunit;
using Trigger = UIButtonSoundPlay.Trigger;

public class ButtonSoundTests : EngineTest
{
    public ButtonSoundTests()
    {
        // xUnit constructs the class anew for every test, so each test gets its own TableManager.
        Scene.Add<TableManager>("TableManager");
    }

    static GameObject Button(Trigger trigger, int id)
    {
        GameObject go = new GameObject("Button");
        // The object stays inactive while its components are added and their fields set, so Awake
        // and OnEnable first run with the chosen trigger and id. Without this, the OnEnable
        // trigger would fire with default fields.
        go.SetActive(false);
        go.AddComponent<UIButton>();
        Scene.Set(go.AddComponent<UIButtonSoundPlay>(), new { trigger, soundTableId = id });
        go.SetActive(true);
        return go;
    }

    /// <summary>Whether the event made the sound play; the sound is stopped again.</summary>
    static bool Plays(GameObject button, string message, object value, int id)
    {
        button.SendMessage(message, value);
        bool playing = SoundManager.Instance.IsPlaying((uint)id);
        SoundManager.Instance.StopSound((uint)id);
        return playing;
    }

    [Fact]
    public void A_click_plays_unless_the_button_is_disabled()
    {
        GameObject button = Button(Trigger.OnClick, 1);
        Assert.True(Plays(button, "OnClick", null, 1));
        Assert.False(Plays(button, "OnPress", true, 1));

        button.GetComponent<UIButton>().isEnabled = false;
        Assert.False(Plays(button, "OnClick", null, 1));
    }

    [Fact]
    public void Hover_plays_once_per_change_and_press_and_release_play_on_their_edge()
    {
        GameObject over = Button(Trigger.OnMouseOver, 1);
        Assert.True(Plays(over, "OnHover", true, 1));
        // Only a change from not hovered to hovered plays: a repeated hover-true plays nothing,
        // and hover-false on an OnMouseOver button plays nothing but lets the next hover-true play
        // again.
        Assert.False(Plays(over, "OnHover", true, 1));
        Assert.False(Plays(over, "OnHover", false, 1));
        Assert.True(Plays(over, "OnHover", true, 1));

        Assert.True(Plays(Button(Trigger.OnMouseOut, 2), "OnHover", false, 2));
        Assert.True(Plays(Button(Trigger.OnPress, 4), "OnPress", true, 4));
        GameObject release = Button(Trigger.OnRelease, 5);
        // An OnRelease button plays on the press-false edge only.
        Assert.False(Plays(release, "OnPress", true, 5));
        Assert.True(Plays(release, "OnPress", false, 5));
    }

    [Fact]
    public void Enable_plays_and_disable_plays_as_an_end_sound()
    {
        Button(Trigger.OnEnable, 1);
        Assert.True(SoundManager.Instance.IsPlaying(1));

        GameObject disable = Button(Trigger.OnDisable, 2);
        disable.SetActive(false);
        Assert.True(SoundManager.Instance.IsPlaying(2));
        SoundManager.Instance.RemoveAll();
        // RemoveAll leaves the disable sound playing.
        Assert.True(SoundManager.Instance.IsPlaying(2));
    }

    [Fact]
    public void Selection_counts_as_hover_only_under_the_controller_scheme()
    {
        GameObject over = Button(Trigger.OnMouseOver, 1);
        UICamera.currentScheme = UICamera.ControlScheme.Mouse;
        Assert.False(Plays(over, "OnSelect", true, 1));
        UICamera.currentScheme = UICamera.ControlScheme.Controller;
        Assert.True(Plays(over, "OnSelect", true, 1));
        // currentScheme is static, so it is set back to Mouse to keep it from leaking into other
        // tests.
        UICamera.currentScheme = UICamera.ControlScheme.Mouse;
    }
}
