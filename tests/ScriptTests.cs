/*
 * Tests that build small scenes through Host, step frames or seconds, and then check where the
 * scripts moved objects, what they changed on components, what they drew and which scenes they
 * loaded. The Make helpers create named objects with components, build a line spline and the two
 * GUI objects the menus use, and return what a Host.Build lambda created. Each test changes public
 * fields after Built returns and before the frames run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Make;
using static UnityEngine.Host;

static class Make
{
    /// <summary>
    /// Parents the new object first and then sets its world position, so x, y and z stay world
    /// coordinates even under a parent.
    /// </summary>
    public static Transform Go(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var t = new GameObject(name).transform;
        if (parent) t.SetParent(parent);
        t.position = new Vector3(x, y, z);
        return t;
    }

    public static T Add<T>(this Transform t) where T : Component, new() => t.gameObject.AddComponent<T>();

    public static T Add<T>(string name, float x = 0, float y = 0, float z = 0, Transform parent = null) where T : Component, new() =>
        Go(name, x, y, z, parent).Add<T>();

    // Host.Build, returning what it made.
    public static T Built<T>(System.Func<T> build) { T made = default; Build(() => made = build()); return made; }

    public static void Near(float x, float y, float z, Vector3 v, float tol = 0.01f) =>
        Assert.True((new Vector3(x, y, z) - v).magnitude < tol, $"{v.x} {v.y} {v.z}");

    /// <summary>
    /// Makes a straight spline along the x axis from x0 to x1, using two child nodes under a "Path"
    /// object.
    /// </summary>
    public static Spline Line(float x0, float x1)
    {
        var s = Add<Spline>("Path");
        foreach (float x in new[] { x0, x1 }) Add<SplineControlNode>("Node", x, 0, 0, s.transform);
        return s;
    }

    public static void Gui() { Add<Utility>("Utility"); Add<CrossPromoOldGUI>("Promo"); }

    /// <summary>
    /// True if any item Host drew in the current frames has exactly this text.
    /// </summary>
    public static bool Shows(string text) => Host.Drawn.Any(d => d.Text == text);
}

public class ScriptTests : EngineTest
{
    [Fact]
    public void Follow_spin_and_bob_scripts_move_their_object()
    {
        var (ball, follow, spin, blade, bob, cam) = Built(() =>
        {
            var ball = Add<Rigidbody>("Ball", 1, 2, 3);
            var follow = Add<Ball_Follow>("Rig");
            follow.Target_Ball = ball.transform;
            follow.transform.Add<Camera_Rotation>().Speed = 90;
            var bob = Add<YAnimator>("Coin", 0, 1, 0);
            bob.yOffset = 2; bob.speed = (float)System.Math.PI / 2;
            return (ball, follow, Add<Camera_Rotation>("Orbit"), Add<Blade_Rotaion>("Blade"), bob, Add<Smooth_Animation>("Cam"));
        });
        // Speed is set after Build, so it applies only to the frames that follow; the target faces
        // +x, which decides where the trailing camera ends up.
        spin.Speed = 90;
        (cam.target = ball.transform).eulerAngles = new Vector3(0, 90, 0);
        Frames(300);
        Near(1, 2, 3, follow.transform.position);
        Assert.Equal(200, ball.maxAngularVelocity);
        Assert.False(follow.GetComponent<Camera_Rotation>().enabled);
        Assert.Equal(90, spin.transform.eulerAngles.y, 1);
        // The expected angle counts the 300 frames as five seconds of turning at blade.Speed,
        // wrapped into 0 to 360.
        Assert.Equal(Mathf.Repeat(blade.Speed * 5, 360), blade.transform.localEulerAngles.z, 1);
        Assert.Equal(3, bob.transform.position.y, 3);
        // From (-9, 7, 3) to the ball at (1, 2, 3) the offset is (10, -5, 0), so the camera sits
        // 10 behind the +x facing target and 5 above it, and its forward (0.894, -0.447, 0) is
        // that offset normalized.
        Near(-9, 7, 3, cam.transform.position); // Smooth_Animation trails and looks
        Near(0.894f, -0.447f, 0, cam.transform.forward);
    }

    [Fact]
    public void SmoothFollow_ignores_a_bad_index_and_InstantLookAt_snaps()
    {
        var cam = Built(() => Add<SmoothFollow>("Cam"));
        cam.targets = new[] { Go("Ball", 1, 2, 3) };
        // There is one target, so indexes 1 and -1 are both out of range, and the camera has to
        // keep its default target, distance and position.
        cam.SetTarget(1, 4, 1); cam.SetTarget(-1, 4, 1);
        Frames(1);
        Assert.True(cam.target == null && cam.distance == 10 && cam.transform.position == Vector3.zero);
        cam.SetTarget(0, 4, 1); // no target yet: InstantLookAt snaps at once
        Assert.True(cam.transform.position.y >= 3 && cam.heightDamping == 2);
        Frames(300);
        // The ball is at (1, 2, 3), so the camera settles 4 back along z and 1 above it, which
        // matches the 4 and 1 passed to SetTarget.
        Near(1, 3, -1, cam.transform.position);
    }

    [Fact]
    public void Blink_scripts_swing_the_scale_and_fade_the_text()
    {
        var (button, text) = Built(() => (Add<Button_Blink>("Button"), Add<UnityEngine.UI.Text>("Label")));
        button.Max_Scale = 2; button.Interval = 1; button.Speed = 10;
        var blink = text.transform.Add<Blink_Text>();
        blink.Min_Col = new Color(1, 1, 1, 0); blink.Max_Col = Color.white; blink.Col_Blank = new Color(1, 1, 1, 0.5f);
        blink.Speed = 10; blink.Start_On_Start = true;
        // Records the label alpha once per frame for 54 frames, so the fade can be checked in both
        // directions.
        var alpha = Enumerable.Range(0, 54).Select(i => { Frames(1); return text.color.a; }).ToList();
        Assert.True(alpha.SkipWhile(a => a < 0.95f).Min() <= 0.05f); // up to Max_Col, then down
        Assert.Equal(2, button.transform.localScale.x, 2);
        Seconds(1);
        Assert.Equal(1, button.transform.localScale.x, 2);
        blink.Stop_Blink();
        // Stop_Blink leaves the text at Col_Blank, alpha 0.5, and disables the script.
        Assert.True(text.color.a == 0.5f && !blink.enabled);
    }

    [Fact]
    public void SplineAnimatorGravity_pulls_by_the_inverse_square()
    {
        var g = Built(() => Add<SplineAnimatorGravity>("Ball", 0, 2, 0));
        g.spline = Line(-5, 5);
        var body = g.transform.Add<Rigidbody>(); body.mass = 3;
        Frames(2); // one 0.02 s step at 9.81 / 2²
        // Mass 3 does not appear in the expected velocity, so the pull is an acceleration: 9.81 /
        // 4 from the nearest line point 2 away, times one 0.02 s step.
        Near(0, -9.81f / 4 * 0.02f, 0, body.velocity, 1e-4f);
    }

    [Fact]
    public void UpDown_touches_DontDestroy_OnLOad_and_Water_Stable_Detector()
    {
        Host.Scenes.Add(("Next", () => { }));
        var (pad, water, stone) = Built(() =>
        {
            Add<DontDestroy_OnLOad>("Keeper");
            Go("Plain");
            Add<BoxCollider>("Basin").transform.Add<Water_Stable_Detector>();
            return (Add<UpDown>("Pad"), Add<BoxCollider>("Water").transform.Add<Rigidbody>(), Add<BoxCollider>("Stone").transform.Add<Rigidbody>());
        });
        pad.x = pad.width = 0.1f;
        // Feeds one touch at screen x 120 and height y, then runs a frame and returns the pad's
        // input value.
        float At(float y) { Input.touches = new[] { new Touch { position = new Vector2(120, y) } }; Frames(1); return pad.input; }
        Assert.Equal(new float[] { 1, -1, 0 }, new[] { At(200), At(40), At(120) });
        // Only the object named "Water" is made kinematic and gravity-free, and the Stone body
        // keeps its defaults.
        Assert.True(water.isKinematic && !water.useGravity && !stone.isKinematic && stone.useGravity);
        Time.timeScale = 0;
        // With time scale 0, a touch that gave 1 before now gives no input.
        Assert.Equal(0, At(200));
        Application.LoadLevel(0); Frames(1);
        Assert.True(GameObject.Find("Keeper") && !GameObject.Find("Plain"));
    }

    [Theory]
    [InlineData(WrapMode.Once, 1f)]
    [InlineData(WrapMode.Loop, 0.75f)]
    [InlineData(WrapMode.PingPong, 0.25f)]
    public void SplineAnimator_wraps_by_its_mode(WrapMode mode, float t)
    {
        var a = Built(() => Add<SplineAnimator>("Cam"));
        a.spline = Line(0, 10); a.wrapMode = mode; a.passedTime = 1.23f; a.offSet = 0.5f;
        Frames(2); // one fixed step: 1.25, plus the offset: 1.75
        // Once clamps 1.75 to 1, Loop keeps the fraction 0.75, and PingPong comes back from 2 to
        // 0.25.
        Assert.Equal(a.spline.GetPositionOnSpline(t).x, a.transform.position.x, 3);
    }

    [Fact]
    public void MenuHandler_adds_and_removes_menus_and_MenuIngame_shots_and_reload()
    {
        Host.Scenes.Add(("Level 1", () => { Gui(); Add<MenuHandler>("Menus"); }));
        // Builds the registered level directly, so the reload later has a "Level 1" to log.
        Build(Host.Scenes[0].build);
        var h = Object.FindObjectOfType<MenuHandler>();
        h.RemoveMenuIngame(); // none yet: harmless
        h.AddMenuIngame(); h.AddMenuCleared();
        Frames(1);
        h.GetComponent<MenuIngame>().SetShotsLeft(3);
        Frames(1);
        Assert.True(Shows("Shots left: 3") && Shows("Reload") && Shows("Level Cleared!"));
        h.RemoveMenuIngame(); h.AddMenuGameOver();
        Frames(2);
        Assert.True(!Shows("Shots left: 3") && Shows("Game Over!"));
        h.AddMenuIngame();
        Frames(1);
        // The reload button has no text label, so it is found by its empty text.
        Click(""); // the reload icon
        Frames(1);
        Assert.Contains("Scene loaded: Level 1", Log);
    }

    [Fact]
    public void MenuCleared_Next_and_MenuGameOver_Retry_More_Games_and_Store()
    {
        Scenes.Register(); // the example's level scene shows the track of "Selected_Level"
        // The registered builder is taken before the insert, because afterwards Find would return
        // the new "Level 2" entry, and that entry calls level() itself.
        var level = Host.Scenes.Find(s => s.name == "Level 2").build;
        Host.Scenes.InsertRange(0, new (string, System.Action)[] {
            ("Level 1", () => { Gui(); Add<MenuCleared>("Menu"); }), ("Level 2", () => { level(); Add<MenuGameOver>("Menu"); }), ("MainMenu", Gui) });
        PlayerPrefs.SetInt("Selected_Level", 1);
        Build(Host.Scenes[0].build);
        foreach (string b in new[] { "Next", "Retry", "More Games", "Store" })
        {
            // Two frames let the scene loaded by the previous click draw its buttons before the
            // next click.
            Frames(2);
            if (b == "Retry") Assert.True(PlayerPrefs.GetInt("Selected_Level") == 2 && GameObject.Find("Track 2"));
            Assert.True(Click(b), b);
        }
        Frames(1);
        // Substring(14) strips "Scene loaded: ", which leaves the three scene names: Next and
        // Retry each load Level 2, and one later button loads MainMenu.
        Assert.Equal(new[] { "Level 2", "Level 2", "MainMenu" }, Log.Where(l => l.StartsWith("Scene")).Select(l => l.Substring(14)));
        Assert.Contains(Log, l => l.StartsWith("OpenURL"));
        Assert.True(Utility.instance.loadStore);
    }
}
