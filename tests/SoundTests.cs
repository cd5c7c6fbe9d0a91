/*
 * Checks the SoundManager singleton under the engine test harness. A TableManager is added first
 * in every test so that ids resolve to table clips. Each play creates or reuses a child
 * AudioSource for its id. Tests advance simulated time with Wait, then inspect IsPlaying, mute,
 * pitch and volume. The cases cover source reuse and removal, RemoveAll sparing EndSound, voices
 * not overlapping, looping music, per-kind mute, and timed fades.
 */
using UnityEngine;
using Xunit;
using PlayType = SoundManager.PlayType;

public class SoundTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own TableManager before
    /// any sound call.
    /// </summary>
    public SoundTests()
    {
        Scene.Add<TableManager>("TableManager");
    }

    static SoundManager Sound { get { return SoundManager.Instance; } }

    static void Wait(float seconds)
    {
        float until = Time.time + seconds;
        // Time.time is the engine's simulated clock, so the wait lasts as long as the harness
        // keeps running frames.
        Until(() => Time.time >= until);
    }

    static AudioSource Source(string name)
    {
        // Sources are found by child name, such as "BGM :3" for music id 3.
        return Sound.transform.Find(name).GetComponent<AudioSource>();
    }

    [Fact]
    public void A_sound_plays_its_table_clip_on_its_own_source_until_the_clip_ends()
    {
        AudioSource button = Sound.PlaySound(1);
        Assert.Equal("Button", button.clip.name);
        Assert.Same(Sound.transform, button.transform.parent);
        // Replaying an id returns the same source rather than adding another.
        Assert.Same(button, Sound.PlaySound(1));
        // Ids 0, 99 and 6 all yield no source.
        Assert.Null(Sound.PlaySound(0));
        Assert.Null(Sound.PlaySound(99));
        Assert.Null(Sound.PlaySound(6));

        Sound.PlaySound(2);
        Wait(0.3f);
        // After 0.3 s, clip 1 has ended while clip 2 still plays.
        Assert.False(Sound.IsPlaying(1));
        Assert.True(Sound.IsPlaying(2));

        Sound.StopSound(2);
        Assert.False(Sound.IsPlaying(2));
        Sound.StopSound(1, true);
        // The true argument destroys the source, so Unity's overloaded == reports it as null and
        // the next play builds a new one.
        Assert.True(button == null);
        Assert.NotSame(button, Sound.PlaySound(1));
    }

    [Fact]
    public void Remove_all_keeps_end_sounds_and_preloading_does_not_play()
    {
        Sound.PlaySound(1);
        Sound.PlayBGM(3);
        AudioSource end = Sound.PlaySound(2, false, PlayType.EndSound);
        Sound.RemoveAll();
        Assert.False(Sound.IsPlaying(1) || Sound.IsPlaying(3));
        // RemoveAll stops the plain sound and the music but leaves the EndSound playing.
        Assert.True(end != null && Sound.IsPlaying(2));

        // Preloading succeeds for EndSound id 4 without starting it, and fails for id 6 as a plain
        // sound.
        Assert.True(Sound.PreLoadSound(PlayType.EndSound, 4));
        Assert.False(Sound.IsPlaying(4));
        Assert.False(Sound.PreLoadSound(PlayType.Sound, 6));
    }

    [Fact]
    public void A_voice_waits_for_the_one_playing()
    {
        Sound.PlayVoice(4);
        Sound.PlayVoice(5);
        Assert.True(Sound.IsPlaying(4));
        // The second voice is not started while the first plays. After the first ends, a new call
        // is needed to start it.
        Assert.False(Sound.IsPlaying(5));

        Wait(1.1f);
        Sound.PlayVoice(5);
        Assert.True(Sound.IsPlaying(5));
    }

    [Fact]
    public void Music_loops_and_each_mute_touches_only_its_kind()
    {
        Sound.PlayBGM(3);
        AudioSource bgm = Source("BGM :3");
        Wait(3f);
        Assert.True(bgm.isPlaying && bgm.loop);

        // The saved mute flag applies to plain and end sounds created afterwards, but not to
        // music.
        Global.accountPrefs.IsSoundMute = true;
        AudioSource click = Sound.PlaySound(1);
        AudioSource end = Sound.PlaySound(2, false, PlayType.EndSound);
        Assert.Equal((true, true, false), (click.mute, end.mute, bgm.mute));

        // These setters reach sources that already exist, flipping all three states.
        Sound.SetBGMMute(true);
        Sound.SetSoundMute(false);
        Assert.Equal((false, false, true), (click.mute, end.mute, bgm.mute));

        Sound.SetSoundPitch(1, 1.5f);
        Assert.Equal(1.5f, click.pitch);
    }

    [Fact]
    public void Fades_lower_one_volume_and_cross_to_another_sound()
    {
        AudioSource first = Sound.PlaySound(3, true, PlayType.Sound, 0.5f);
        Sound.VolumeFadeOut(3, 2f);
        Wait(1f);
        // Fading from 0.5 over 2 s leaves about 0.25 at 1 s, then 0 at 2.1 s, and the source keeps
        // playing.
        Assert.InRange(first.volume, 0.2f, 0.3f);
        Wait(1.1f);
        Assert.Equal(0f, first.volume);
        Assert.True(first.isPlaying);

        // A silent source's fade ends too, and leaves the volume alone afterwards.
        Sound.VolumeFadeOut(3, 0.5f);
        Wait(0.6f);
        // After the fade ends, a volume set by hand must survive the next frame.
        first.volume = 1f;
        PlayerLoop.Frame();
        Assert.Equal(1f, first.volume);

        // Music crosses from id 3 to id 4 over 2 s. Halfway, the new source is near 0.5, and at
        // the end the old one has stopped and the new one is at 1.
        Sound.VolumeFadeInAndOut(PlayType.BGM, 3, 4, 2f);
        AudioSource second = Source("BGM :4");
        Wait(1f);
        Assert.InRange(second.volume, 0.4f, 0.6f);
        Wait(1.1f);
        Assert.Equal((false, 1f), (first.isPlaying, second.volume));
    }
}
