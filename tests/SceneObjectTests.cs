/*
 * Checks two scene components under the engine test harness. A Crossbar placed under a UI panel
 * must, after a frame, sit at the UI point that matches its world target plus its offset.
 * Fish_FinalRising must toggle its animator's speed and track a static isAlive flag from creation
 * to destruction.
 */
using UnityEngine;
using Xunit;

public class SceneObjectTests : EngineTest
{
    /// <summary>
    /// Rounding to four places keeps float error out of the tuple comparison.
    /// </summary>
    static (double, double) Local(Component c)
    {
        return (System.Math.Round(c.transform.localPosition.x, 4), System.Math.Round(c.transform.localPosition.y, 4));
    }

    [Fact]
    public void Crossbar_follows_its_world_target_plus_offset()
    {
        Camera world = Scene.Add<Camera>("World", null, new { orthographicSize = 5f, aspect = 2f });
        Camera ui = Scene.Add<Camera>("UI", null, new { orthographicSize = 1f, aspect = 2f });
        ui.transform.position = new Vector3(100f, 0f, 0f);
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(5f, 2.5f, 0f);
        Transform panel = new GameObject("Panel").transform;
        panel.position = new Vector3(100f, 0f, 0f);
        Crossbar crossbar = Scene.Add<Crossbar>("Crossbar", panel, new { worldTarget = target, uiCamera = ui, worldCamera = world, offsetPosition = new Vector3(0f, 0.1f, 0f) });

        PlayerLoop.Frame();
        // The world camera spans x ±10 and y ±5, so target (5, 2.5) lies at viewport (0.75, 0.75).
        // The UI camera spans x ±2 and y ±1 around the panel, which gives (1, 0.5). The 0.1 offset
        // then makes it (1, 0.6).
        Assert.Equal((1.0, 0.6), Local(crossbar));

        target.position = new Vector3(-10f, -5f, 0f);
        PlayerLoop.Frame();
        // (-10, -5) is the world view's bottom-left corner, which maps to (-2, -1) and, with the
        // offset, to (-2, -0.9).
        Assert.Equal((-2.0, -0.9), Local(crossbar));
    }

    [Fact]
    public void Final_rising_fish_plays_stops_and_flags_that_it_is_alive()
    {
        Animator animator = Scene.Add<Animator>("Animator");
        Fish_FinalRising rising = Scene.Add<Fish_FinalRising>("Rising", null, new { anim = animator });
        // isAlive is static, and it is already true right after Add.
        Assert.True(Fish_FinalRising.isAlive);

        rising.Stop();
        Assert.Equal(0f, animator.speed);
        rising.Play();
        Assert.Equal(1f, animator.speed);

        Object.Destroy(rising.gameObject);
        // The flag is checked directly after Destroy, with no frame run in between.
        Assert.False(Fish_FinalRising.isAlive);
    }
}
