using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using H = UnityEngine.Host;

// The scenes, built by the example and driven as a player does; no script may log an error.
public class SceneTests : EngineTest, System.IDisposable
{
    /// <summary>
    /// Runs after the EngineTest constructor, so the scenes are registered after this test's reset.
    /// </summary>
    public SceneTests() { Scenes.Register(); }

    /// <summary>
    /// xUnit calls Dispose after each test body returns, so an error line logged at any point in
    /// the test fails it.
    /// </summary>
    public void Dispose() { Assert.DoesNotContain(H.Log, l => l.StartsWith("Error:")); }

    /// <summary>
    /// Runs two frames: as the level start test shows, the first frame builds the scene's objects
    /// and the second starts them.
    /// </summary>
    static void Load(string scene) { SceneManager.LoadScene(scene); H.Frames(2); }

    /// <summary>
    /// The pref is set before the load so the level's scripts read this number as they start.
    /// </summary>
    static void Level(int n) { PlayerPrefs.SetInt("Selected_Level", n); Load("Level " + n); }

    static void Play(int n) { Level(n); H.Seconds(0.6f); } // in play: shot limit loaded, camera settled

    // Check_Cam_Path ends the tour at once below level 50: the gate reads 50 as the tour starts.
    static void Tour(int n) { Level(n); PlayerPrefs.SetInt("Selected_Level", 50); H.Frames(1); PlayerPrefs.SetInt("Selected_Level", n); }

    static void Press(string name)
    {
        // Fails with the button's name as the message when the button is hidden, instead of
        // pressing a button a player could not reach.
        Assert.True(B(name).activeInHierarchy, name);
        Scenes.Buttons[name].press();
        H.Frames(1);
    }

    static void Key(KeyCode k) { H.Press(k); H.Frames(2); }

    /// <summary>
    /// Fails with t as the message when H.Click returns false, then runs two frames.
    /// </summary>
    static void Tap(string t) { Assert.True(H.Click(t), t); H.Frames(2); }

    static bool Shows(string t) => H.Drawn.Any(d => d.Text == t);

    static void Shoot(float dx)
    {
        // Holds the mouse down and drags it at height 240 from x 400 to 400 + dx over six frames;
        // for dx 40 the steps are 400, 408, 416, 424, 432 and 440. It then releases at the end
        // point and waits three frames.
        for (int i = 0; i <= 5; i++) { H.Mouse(true, 400 + dx * i / 5, 240); H.Frames(1); }
        H.Mouse(false, 400 + dx, 240);
        H.Frames(3);
    }

    /// <summary>
    /// The vectors count as equal when the distance between them is under 1e-3; the failure message
    /// holds both vectors run together.
    /// </summary>
    static void Near(Vector3 a, Vector3 b) => Assert.True((a - b).magnitude < 1e-3f, a + "" + b);

    static GameObject Find(string n) => GameObject.Find(n);

    static T One<T>() where T : Object => Object.FindObjectOfType<T>();

    static GameObject B(string n) => Scenes.Buttons[n].button;

    static UI_Manager UM => One<UI_Manager>();

    static Store_Script Store => One<Store_Script>();

    /// <summary>
    /// Counts the log lines equal to the given line, not the lines that merely contain it.
    /// </summary>
    static int Count(string line) => H.Log.Count(l => l == line);

    static void Logged(string line) => Assert.Contains(line, H.Log);

    const string Ev = "Analytics event: ";

    const string Dev = "OpenURL: https://play.google.com/store/apps/developer?id=RenleRio";

    [Fact]
    public void Splash_loads_the_main_menu_after_its_time()
    {
        Load("Splash");
        H.Seconds(1.9f);
        // At 1.9 s the splash is still scene 0 and at 2.1 s the menu has loaded, so the switch
        // falls between the two.
        Assert.Equal(0, Application.loadedLevel);
        H.Seconds(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Main_menu_opens_screens_URLs_and_credits()
    {
        Load("MainMenu");
        foreach (string b in new[] { "More Games", "Free Game", "Quit" }) Tap(b);
        // More Games and Free Game each log the same developer page URL, so it appears twice, and
        // Quit logs Application.Quit.
        Assert.Equal(2, Count(Dev));
        Logged("Application.Quit");
        Tap("Play");
        Assert.True(Shows("Levels 1 - 10") && !Shows("Quit"));
        Tap("Main Menu");
        Tap("Store");
        Assert.True(Shows("Ball Skin Store"));
        Tap("Main Menu");
        Tap("Credit");
        // The credits screen hides the cross promotion, and Back restores the main menu labels.
        Assert.True(Shows("Music by:") && CrossPromoOldGUI.instance.hide);
        Tap("Back");
        Assert.True(Shows("Play") && !Shows("Music by:"));
    }

    [Fact]
    public void Skin_store_unlocks_selects_and_leaves()
    {
        PlayerPrefs.SetInt("Credits", 150);
        Load("MainMenu");
        Tap("Store");
        Assert.Equal("Selector", Camera.main.GetComponent<SmoothFollow>().target.name);
        // With 150 credits the store opens on Classic, the camera follows Selector, and the
        // Selected button is disabled for the skin in use.
        Assert.True(Shows("Credits: 150") && Shows("Classic") && !H.Button("Selected").Enabled);
        Tap("RightButton");
        Tap("Unlock: 100");
        // Unlocking Stripes costs 100, so 150 - 100 leaves 50, and SelectionObject1 becomes 1.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("SelectionObject1")));
        Tap("Select");
        Assert.True(Shows("Credits: 50") && Shows("Stripes") && !H.Button("Selected").Enabled);
        Assert.Equal("Stripes", Utility.instance.selectedObject.name);
        Tap("Main Menu");
        Assert.True(Shows("Quit"));
        // Play also works from inside the store, opening the level page directly.
        Tap("Store");
        Tap("Play");
        Assert.True(Shows("Levels 1 - 10"));
    }

    [Fact]
    public void Skin_store_greys_Unlock_below_cost_and_wraps()
    {
        PlayerPrefs.SetInt("Credits", 499);
        Load("MainMenu");
        Tap("Store");
        // LeftButton on the first skin wraps to the last one, Gold. Its cost of 500 is above the
        // 499 credits, so its Unlock button is disabled and tapping it changes nothing.
        Tap("LeftButton");
        Assert.False(H.Button("Unlock: 500").Enabled);
        Tap("Unlock: 500");
        Assert.True(Shows("Gold") && Shows("Credits: 499") && PlayerPrefs.GetInt("SelectionObject3") == 0);
        Tap("RightButton");
        Assert.True(Shows("Classic"));
        // RightButton on Gold wraps to Classic, and one more press reaches the skin costing 100,
        // which 499 credits can pay for.
        Tap("RightButton");
        Assert.True(H.Button("Unlock: 100").Enabled);
    }

    [Fact]
    public void Level_selection_opens_up_to_progress_and_loads()
    {
        PlayerPrefs.SetInt("Levels_Played", 2);
        Load("MainMenu");
        Tap("Play");
        // With 2 levels played, level 3 is the highest one open.
        Assert.True(H.Button("3").Enabled && !H.Button("4").Enabled);
        Tap("Store");
        Assert.True(Shows("Ball Skin Store"));
        Tap("Play");
        Tap("Main Menu");
        Assert.True(Shows("Quit"));
        Tap("Play");
        // Tapping level 3 saves it as Selected_Level and loads its scene, whose track is named
        // Track 3.
        Tap("3");
        Assert.Equal((3, "Level 3"), (PlayerPrefs.GetInt("Selected_Level"), Application.loadedLevelName));
        Assert.True(Find("Track 3"));
    }

    [Fact]
    public void Level_pages_wrap_and_locked_levels_stay_shut()
    {
        PlayerPrefs.SetInt("Levels_Played", 12);
        Load("MainMenu");
        Tap("Play");
        Tap("LeftButton");
        // LeftButton on the first page wraps to the last page, levels 21 to 25, where 25 is the
        // last button shown.
        Assert.True(Shows("Levels 21 - 25") && Shows("25") && !Shows("20"));
        Tap("RightButton");
        Assert.True(Shows("Levels 1 - 10"));
        Tap("RightButton");
        // With 12 levels played, the page for 11 to 20 opens levels up to 13; tapping the locked
        // 14 leaves the menu, scene 1, in place.
        Assert.True(H.Button("13").Enabled && !H.Button("14").Enabled);
        Tap("14");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Level_start_sets_track_ball_and_shot_limit()
    {
        PlayerPrefs.SetInt("Selected_Level", 6);
        PlayerPrefs.SetInt("Selected_Ball", 3);
        SceneManager.LoadScene("Level 6");
        H.Frames(1); // built, not started: the start is moved off the ball
        var start = Find("startposition").transform;
        (start.position, start.eulerAngles) = (new Vector3(1, 0.6f, 2), new Vector3(0, 90, 0));
        H.Frames(1);
        var ball = GameObject.FindWithTag("ball").transform;
        // The Tracks holder is gone, the track stands as Track 6, and the ball has no parent.
        Assert.True(Find("Track 6") && !Find("Tracks") && !ball.parent);
        Assert.Equal("Track 6", One<SplineAnimator>().spline.transform.parent.name);
        Assert.Equal("Ball_3", ball.GetComponent<MeshFilter>().mesh.name);
        Near(new Vector3(1, 0.6f, 2), ball.position);
        Assert.Equal(90, GameObject.FindWithTag("Ball_Follow").transform.eulerAngles.y, 3);
        Assert.False(UM.Panel_In_Game_UI.activeSelf || UM.Panel_Pause.activeSelf || UM.Loading_Screen.activeSelf);
        // The counter reads 0 at first and shows the level's four shots only by 0.25 s.
        Assert.Equal("Shots Remaining : 0", UM.T_Shots_Left.text);
        H.Seconds(0.25f);
        Assert.Equal("Shots Remaining : 4", UM.T_Shots_Left.text);
        Assert.True(UM.Button_Next.activeSelf);
        // Level 25, the last on the level pages, shows no Next button.
        Level(25);
        Assert.False(UM.Button_Next.activeSelf);
    }

    [Fact]
    public void Walkthrough_flies_the_path_Skip_eases_into_play()
    {
        Tour(2);
        var cam = Camera.main.transform;
        var sa = One<SplineAnimator>();
        // Because Tour keeps the tour running, after one second the camera rides the Walkthrough
        // object at the spline position for the animator's passed time.
        H.Seconds(1);
        Assert.Equal("Walkthrough", cam.parent.name);
        Near(sa.spline.GetPositionOnSpline(sa.passedTime), cam.position);
        Press("Skip");
        Logged(Ev + "Walkthrough / Level 2 Skip");
        Assert.False(Find("Canvas_Walkthrough") || Find("Path"));
        var target = Find("Cam_Target").transform.localPosition;
        H.Seconds(0.1f);
        // Skip eases the camera toward Cam_Target: 0.1 s in, it is still over 0.1 away and the
        // in-game UI is hidden; by 0.55 s it has arrived and the UI, gizmos, arrow and field of
        // view 48 are in place.
        Assert.True((cam.localPosition - target).magnitude > 0.1f && !UM.Panel_In_Game_UI.activeSelf);
        H.Seconds(0.45f);
        Near(target, cam.localPosition);
        Assert.True(UM.Panel_In_Game_UI.activeSelf && UM.Panel_Gizmos.activeSelf && Find("Arrow") && Camera.main.fieldOfView == 48);
    }

    [Theory] // 1: Escape, the camera snaps; 3: the path's end, it eases
    [InlineData(1)]
    [InlineData(3)]
    public void Walkthrough_ends_on_Escape_or_at_the_path_end(int n)
    {
        Tour(n);
        var end = Find("0003").transform.position;
        var walk = Find("Walkthrough").transform;
        // Escape is pressed before any frame runs, so for n 1 the tour ends at once; for n 3 it
        // runs to the end of the path.
        if (n == 1) H.Press(KeyCode.Escape);
        float t0 = Time.time;
        while (Find("Canvas_Walkthrough") && Time.time < 20) H.Frames(1);
        Assert.Equal("Ball_Follow", Camera.main.transform.parent.name);
        // Each check flips with n. Escape ends the tour within 0.1 s, with Walkthrough short of
        // point 0003, the camera already on Cam_Target and the in-game UI up. Reaching the end of
        // the path leaves Walkthrough on 0003 with the camera still easing and the UI hidden.
        Assert.Equal(n == 1, Time.time - t0 < 0.1f);
        Assert.Equal(n == 1, (walk.position - end).magnitude > 0.01f);
        Assert.Equal(n == 1, (Camera.main.transform.localPosition - Find("Cam_Target").transform.localPosition).magnitude < 1e-3f);
        Assert.Equal(n == 1, UM.Panel_In_Game_UI.activeSelf);
    }

    [Fact]
    public void Walkthrough_speed_cycles_normal_double_half()
    {
        Tour(4);
        var sa = One<SplineAnimator>();
        var img = B("Speed").GetComponent<UnityEngine.UI.Image>();
        H.Seconds(0.5f);
        // seen is lazy: Assert.Equal enumerates it, and each element records the sprite name and
        // the speed times 10000, rounded, before pressing Speed. Four elements therefore show the
        // full cycle and its return to normal.
        var seen = Enumerable.Range(0, 4).Select(i => { var s = img.sprite.name + System.Math.Round(sa.speed * 1e4); Press("Speed"); return s; });
        // 0.1436 doubled is 0.2872, and half of 0.1436 is 0.0718.
        Assert.Equal(new[] { "Speed_Normal1436", "Speed_Double2872", "Speed_Half718", "Speed_Normal1436" }, seen);
    }

    [Fact]
    public void A_shot_aims_pushes_and_counts()
    {
        Play(1);
        var ic = One<Input_Control>();
        var bar = One<Camera_Animation>().PowerBar;
        Assert.True(bar.activeSelf);
        Press("Pause");
        Shoot(40); // paused: no aim, no shot
        Press("Resume");
        // Level 1 allows three shots, and the instructions flag stays 0 until a real shot is made.
        Assert.Equal((3, 0), (UM.Shots_Left, PlayerPrefs.GetInt("Instructions_Shown")));
        Shoot(40);
        Assert.True(!bar.activeSelf && PlayerPrefs.GetInt("Instructions_Shown") == 1);
        // A 40-pixel drag turns Ball_Follow 20° about y.
        Assert.Equal(20, GameObject.FindWithTag("Ball_Follow").transform.eulerAngles.y, 3);
        Near(new Vector3(0, 0.6f, 0), ic.Last_Position);
        // The velocity is expected to be 10 × sin 20° = 3.4202 in x and 10 × cos 20° = 9.3969 in
        // z.
        var v = GameObject.FindWithTag("ball").GetComponent<Rigidbody>().velocity;
        Near(new Vector3(3.4202f, 0, 9.3969f), v); // 10 along the aim, 20° right
        // After one shot, Required_hits is 1 and the counter has gone from 3 down to 2.
        Assert.Equal((1, 2, "Shots Remaining : 2"), (ic.Required_hits, UM.Shots_Left, UM.T_Shots_Left.text));
    }

    [Theory] // straight shots roll home, wide ones fall off
    [InlineData(0)]
    [InlineData(40)]
    public void Last_shot_fails_the_level_unless_completed(float dx)
    {
        Play(1);
        // Four drags are made, but Required_hits ends at 3: with three shots allowed, the fourth
        // drag counts for nothing.
        for (int i = 0; i < 4; i++) Shoot(dx);
        Assert.Equal(3, One<Input_Control>().Required_hits);
        // Failure is shown between 2.6 and 2.9 s after the last drag; in that time a straight ball
        // reaches the end instead.
        H.Seconds(2.6f);
        Assert.False(UM.Panel_Level_Failed.activeSelf);
        H.Seconds(0.3f);
        Assert.Equal(dx != 0, UM.Panel_Level_Failed.activeSelf);
        Assert.Equal(dx == 0, UM.Panel_Level_Completed.activeSelf);
        Assert.Equal(dx != 0, H.Log.Contains(Ev + "Level Result / Level 1 Fail") && UM.T_Level_Failed.text == "Level 1 Failed");
    }

    [Fact]
    public void A_fallen_ball_goes_back_to_its_last_shot()
    {
        Play(1);
        var ball = GameObject.FindWithTag("ball").transform;
        // The ball is moved before the shot, so the saved last position is this point rather than
        // the start.
        ball.position = new Vector3(1, 0.6f, 4);
        Shoot(40);
        H.Seconds(0.5f);
        // The 40-pixel drag sends the ball right, past x 2 within half a second. Two seconds later
        // it is back at (1, 0.6, 4), at rest but not kinematic, and the fall detector has logged.
        Assert.True(ball.position.x > 2);
        H.Seconds(2);
        Near(new Vector3(1, 0.6f, 4), ball.position);
        Assert.True(H.Log.Contains("Fall Detector") && !ball.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void End_trigger_completes_the_level()
    {
        Play(1);
        Shoot(0);
        H.Seconds(1.7f);
        var um = UM;
        var end = Find("End_Trigger");
        // Within 1.7 s of a straight shot, the end trigger has completed the level, switched its
        // collider off and started its own sound.
        Assert.True(um.Panel_Level_Completed.activeSelf && !end.GetComponent<Collider>().enabled && end.GetComponent<AudioSource>().isPlaying);
        var ic = One<Input_Control>();
        Assert.True(ic.IsCompleted && !ic.enabled);
        // A first clear of level 1 pays 100 credits and raises Levels_Played from 0 to 1.
        Assert.Equal((100, 1), (PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("Levels_Played")));
        Assert.Equal(new[] { "Level 1 Completed", "Level Credits +100", "Total Credits : 100" }, new[] { um.T_Level_Completed.text, um.T_Level_Credits.text, um.T_Total_Credits.text });
        Logged(Ev + "Level Result / Level 1 Complete");
        var applause = Find("Audio_Applause(Clone)").GetComponent<AudioSource>();
        // The applause object is spawned silent and starts playing within the following second.
        Assert.False(applause.isPlaying);
        H.Seconds(1);
        Assert.True(applause.isPlaying);
    }

    [Theory] // level 5 cleared: a repeat pays half, progress stays
    [InlineData(3, 70, 5)]
    public void A_repeat_clear_pays_half_credits_and_keeps_progress(int n, int paid, int played)
    {
        PlayerPrefs.SetInt("Levels_Played", 5);
        PlayerPrefs.SetInt("Credits", 10);
        Play(n);
        // Space completes the level, as in the analytics test; credits go from 10 to 10 + 70 = 80
        // and Levels_Played stays 5.
        Key(KeyCode.Space);
        Key(KeyCode.Space); // the level is over: no second payment
        Assert.Equal((10 + paid, played), (PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("Levels_Played")));
        Assert.Equal("Level Credits +" + paid, UM.T_Level_Credits.text);
    }

    [Fact]
    public void Replay_records_from_its_trigger_until_stopped()
    {
        Play(1);
        var rs = Camera.main.GetComponent<Replay_System>();
        Shoot(0);
        H.Seconds(0.5f);
        // Nothing is stored in the first half second, before the ball reaches the replay trigger.
        Assert.Empty(rs.Ball_Positions);
        H.Seconds(1.5f);
        Assert.True(One<Input_Control>().AllowStoringReplay && !Find("Replay_Trigger"));
        // The trigger is removed once hit, and the first stored z, between 10 and 10.5, marks
        // where recording began.
        Assert.InRange(rs.Ball_Positions[0].z, 10, 10.5f);
        H.Seconds(1);
        int n = rs.Ball_Positions.Count;
        H.Seconds(1);
        // A second later the count no longer grows, so recording has stopped.
        Assert.Equal(n, rs.Ball_Positions.Count);
    }

    [Fact]
    public void In_game_buttons_pause_and_load_scenes()
    {
        Play(1);
        Press("Pause");
        // Pause stops time and swaps the in-game panel for the pause panel; Resume reverses both.
        Assert.True(Time.timeScale == 0 && UM.Panel_Pause.activeSelf && !UM.Panel_In_Game_UI.activeSelf);
        Press("More Games");
        Press("Resume");
        Assert.True(Time.timeScale == 1 && UM.Panel_Gizmos.activeSelf && !UM.Panel_Pause.activeSelf);
        // The developer URL lines and Button Hit events logged so far number three in all.
        Assert.Equal(3, H.Log.Count(l => l == Dev || l.StartsWith(Ev + "Button Hit / ")));
        Press("Pause");
        Press("Pause Restart");
        H.Seconds(1.3f);
        // Restart reloads Level 1 within 1.3 s, so the load line appears twice, once from Play and
        // once from the restart.
        Assert.Equal(2, Count("Scene loaded: Level 1"));
        Key(KeyCode.Space);
        Press("Next");
        H.Seconds(1.1f);
        // Space completes level 1 so Next appears; Next sets Selected_Level to 2 and loads Track 2
        // within 1.1 s.
        Assert.True(PlayerPrefs.GetInt("Selected_Level") == 2 && Find("Track 2"));
        H.Seconds(0.6f);
        Key(KeyCode.Space);
        Press("Store");
        H.Seconds(0.2f);
        Assert.Equal("Store", Application.loadedLevelName);
        Play(1);
        Press("Pause");
        Press("Pause Main Menu");
        H.Seconds(0.2f);
        // The pause menu's Main Menu button reaches MainMenu within 0.2 s.
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Restart_shows_interstitial_and_video_button_pulses()
    {
        Level(1);
        H.Seconds(0.9f);
        // By 0.9 s the video ad button has scaled past 1.1 in its pulse.
        Assert.True(Find("Video_Ad").transform.localScale.x > 1.1f);
        var first = Ad.interstitial;
        Assert.True(first.IsLoaded());
        Press("Pause");
        Press("Pause Restart");
        Logged("Interstitial shown: YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        // Restart shows the loaded ad, requests a new one straight away, and removes Black_Screen.
        Assert.True(Ad.interstitial != first && Ad.interstitial.IsLoaded() && !Find("Black_Screen"));
        H.Seconds(1.3f); // the reloaded scene requests its own ad, so the next close still hides the screen
        Press("Pause");
        Press("Pause Restart");
        Assert.True(Count("Interstitial shown: YOUR_ADMOB_INTERSTITIAL_UNIT_ID") == 2 && !Find("Black_Screen"));
    }

    [Fact]
    public void No_ads_bought_skips_interstitials()
    {
        PlayerPrefs.SetInt("Purchase_No_Ads", 1);
        Play(1);
        // With No Ads bought, no interstitial is created or requested, and Restart reloads with no
        // black screen.
        Assert.Null(Ad.interstitial);
        Press("Pause");
        Press("Pause Restart");
        Assert.False(Find("Black_Screen"));
        Assert.DoesNotContain(H.Log, l => l.StartsWith("Requesting") || l.StartsWith("Interstitial shown"));
        H.Seconds(1.1f);
        Assert.Equal(2, Count("Scene loaded: Level 1"));
    }

    [Fact]
    public void Analytics_log_screens_and_video_counts()
    {
        Load("MainMenu");
        Logged("Analytics screen: MainMenu");
        PlayerPrefs.SetInt("Selected_Level", 7);
        // The Level 1 scene is loaded with Selected_Level set to 7, so the screen and result names
        // follow the pref, not the scene.
        Load("Level 1");
        H.Seconds(0.6f);
        Logged("Analytics screen: Level 7");
        H.Press(KeyCode.Space);
        H.Seconds(0.4f);
        Logged(Ev + "Level Result / Level 7 Complete");
        // The video count event comes between 0.4 and 0.6 s after Space, later than the result
        // event.
        Assert.DoesNotContain(Ev + "Video Counts / Level 7 - 0", H.Log);
        H.Seconds(0.2f);
        Logged(Ev + "Video Counts / Level 7 - 0");
    }

    [Fact]
    public void Store_scene_buys_selects_and_leaves()
    {
        PlayerPrefs.SetInt("Credits", 120);
        Load("Store");
        var st = Store;
        Press("Next");
        // Next shows Balls[1], ball 2, locked and priced at 50 credits.
        Assert.True(st.Balls[1].activeSelf && !st.Balls[0].activeSelf && st.Lock.activeSelf);
        Assert.Equal("50 Credits to Unlock", st.T_Current_Price.text);
        Press("Unlock");
        // 120 - 50 leaves 70, and Ball_2_Status becomes 1; the pref numbers balls from 1 while
        // Balls counts from 0.
        Assert.Equal((70, 1), (PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("Ball_2_Status")));
        Logged(Ev + "Game Money Purchase / Ball 2 Purchase");
        Press("Select");
        // Select saves 2 as Selected_Ball, and the texts show the ball as selected and the 70
        // credits left.
        Assert.Equal((2, "Selected", "You have 70 Credits"), (PlayerPrefs.GetInt("Selected_Ball"), st.T_Current_Price.text, st.T_You_Have.text));
        Press("More Games");
        Logged(Dev);
        Press("Main Menu");
        // Main Menu shows the loading screen first and reaches scene 1, the menu, within 0.2 s.
        Assert.True(st.Loading_Screen.activeSelf);
        H.Seconds(0.2f);
        Assert.True(Application.loadedLevel == 1 && Shows("Quit"));
    }

    [Fact]
    public void Store_scene_refuses_without_credits_and_wraps()
    {
        PlayerPrefs.SetInt("Credits", 49);
        Load("Store");
        var st = Store;
        Press("Next");
        Press("Unlock");
        // 49 credits are one short of 50, so Unlock leaves the lock, the status and the credits
        // unchanged.
        Assert.True(st.Lock.activeSelf && PlayerPrefs.GetInt("Ball_2_Status") == 0 && PlayerPrefs.GetInt("Credits") == 49);
        Press("Previous");
        Press("Previous");
        // Two Previous presses from ball 2 go to ball 1 and then wrap to Balls[6], the ball
        // costing 500; Next wraps back to Balls[0], the ball in use.
        Assert.True(st.Balls[6].activeSelf && st.T_Current_Price.text == "500 Credits to Unlock");
        Press("Next");
        Assert.True(st.Balls[0].activeSelf && st.T_Current_Price.text == "Selected");
    }

    [Theory]
    [InlineData(RuntimePlatform.WindowsEditor, 0)]
    [InlineData(RuntimePlatform.Android, 3)]
    public void Do_Rest_resets_only_in_the_Windows_editor(RuntimePlatform platform, int kept)
    {
        foreach (string k in new[] { "Credits", "Levels_Played", "Selected_Ball" }) PlayerPrefs.SetInt(k, 3);
        Application.platform = platform;
        SceneManager.LoadScene("Store");
        H.Frames(1);
        // The flag is set after the first frame, once the store has started, and the second frame
        // acts on it.
        Store.Do_Rest = true; // as ticked in the inspector
        H.Frames(1);
        // Only the Windows editor resets Credits and Levels_Played to 0; on Android both stay 3,
        // and Balls[0] is shown only after the reset.
        Assert.Equal((kept, kept), (PlayerPrefs.GetInt("Credits"), PlayerPrefs.GetInt("Levels_Played")));
        Assert.Equal(kept == 0, Store.Balls[0].activeSelf);
    }

    [Fact]
    public void All_balls_bought_shows_every_ball_owned()
    {
        PlayerPrefs.SetInt("Purchase_All_Balls", 1);
        Load("Store");
        var st = Store;
        Assert.False(st.Button_Unlock_All.activeSelf);
        for (int i = 1; i < 7; i++)
        {
            Press("Next");
            // Owning all balls hides Unlock All, and each of balls 2 to 7 shows as owned: no lock,
            // Select shown, the buy button hidden and no price text.
            Assert.True(st.Balls[i].activeSelf && !st.Lock.activeSelf && st.Button_Select.activeSelf && !st.Button_Purchase_ball.activeSelf && st.T_Current_Price.text == "");
        }
    }

    [Fact]
    public void Store_flags_open_their_screen_in_the_main_menu()
    {
        Load("Store");
        Press("Play");
        H.Seconds(0.2f);
        // The store's Play button sets Level_Request, which the menu reads to open the level page
        // and then clears.
        Assert.True(Application.loadedLevel == 1 && Shows("Levels 1 - 10") && !Store_Script.Level_Request);
        Utility.instance.loadStore = true; // as the game-over Store button leaves it
        Load("MainMenu");
        H.Frames(1);
        // loadStore opens the skin store in the menu and is then cleared, so the next plain load
        // shows the main menu.
        Assert.True(Shows("Ball Skin Store") && !Utility.instance.loadStore);
        Load("MainMenu");
        Assert.True(Shows("Quit"));
    }

    [Fact]
    public void Audio_switch_is_saved_and_mute_icon_toggles()
    {
        // Builds the menu scene's objects while scene 0 is loaded, so Escape quits instead of
        // going back.
        H.Build(H.Scenes[1].build); // the menu's objects in scene 0, where Escape quits
        H.Frames(2);
        Key(KeyCode.Escape);
        Logged("Application.Quit");
        Load("Store");
        Press("Audio");
        // Turning audio off sets the listener volume to 0, shows the OFF sprite and saves
        // Audio_Status as 0.
        Assert.Equal((0f, "Audio_OFF", 0), (AudioListener.volume, One<Audio_Manager>().Image_Button.sprite.name, PlayerPrefs.GetInt("Audio_Status")));
        Load("Store"); // starts muted, the music not playing
        var music = One<Audio_Manager>().GetComponent<AudioSource>();
        // Reloading with Audio_Status 0 starts muted with the music stopped; pressing Audio turns
        // both back on.
        Assert.True(AudioListener.volume == 0 && !music.isPlaying);
        Press("Audio");
        Assert.True(AudioListener.volume == 1 && music.isPlaying && One<Audio_Manager>().Image_Button.sprite.name == "Audio_ON");
        Load("MainMenu");
        music = Find("Menu").GetComponent<AudioSource>();
        Tap("Sound");
        // In the menu, Sound silences the Menu music and shows NoSound, and the screen is set
        // never to sleep; NoSound then restores the volume to 0.4.
        Assert.True(music.volume == 0 && Shows("NoSound") && Screen.sleepTimeout == SleepTimeout.NeverSleep);
        Tap("NoSound");
        Assert.Equal(0.4f, music.volume);
        Key(KeyCode.Escape);
        // Escape in MainMenu, which is scene 1 here, goes back to Splash instead of quitting.
        Assert.Equal("Splash", Application.loadedLevelName);
    }

    [Fact]
    public void Water_solution_2_is_saved_and_spawns_water()
    {
        Level(1);
        H.Seconds(0.4f);
        // Solution 1 starts hidden while Solution 2 is offered.
        Assert.False(B("Solution 1").activeSelf);
        Press("Solution 2");
        // Solution 2 is saved and its button hidden.
        Assert.True(PlayerPrefs.GetInt("Solution_Number") == 2 && !B("Solution 2").activeSelf);
        Level(1);
        H.Seconds(0.35f);
        // After a reload with solution 2 saved, Solution 1 is offered; the water appears only
        // between 0.35 and 0.45 s, as a Water_Only clone, with no Water object.
        Assert.True(B("Solution 1").activeInHierarchy && !Find("Water") && !Find("Water_Only(Clone)"));
        H.Seconds(0.1f);
        Assert.True(Find("Water_Only(Clone)"));
        Press("Solution 1");
        // Solution 1 saves 1 again.
        Assert.Equal(1, PlayerPrefs.GetInt("Solution_Number"));
    }

    [Fact]
    public void Blocking_pieces_fade_once_on_and_come_back()
    {
        Level(1);
        H.Frames(1);
        var cam = Camera.main.transform;
        var mill = Find("Windmill");
        var r = mill.GetComponent<Renderer>();
        // Into puts the windmill 3 units in front of the camera, or back at (0, 2.5, 8), and then
        // runs three frames.
        void Into(bool on) { mill.transform.position = on ? cam.position + cam.forward * 3 : new Vector3(0, 2.5f, 8); H.Frames(3); }
        Into(true);
        // Right after the level starts, standing in front of the camera leaves the windmill
        // opaque.
        Assert.Equal(1, r.materials[0].color.a);
        Into(false);
        H.Seconds(1.5f);
        Into(true);
        // Later it fades: its material instance turns Transparent at alpha 0.3 while the shared
        // material stays Standard and opaque.
        Assert.Equal(("Transparent", 0.3f), (r.materials[0].shader.name, r.materials[0].color.a));
        Assert.Equal(("Standard", 1f), (r.sharedMaterials[0].shader.name, r.sharedMaterials[0].color.a));
        Into(false);
        // Once it is moved out of view, the instance returns to Standard at alpha 1.
        Assert.Equal(("Standard", 1f), (r.materials[0].shader.name, r.materials[0].color.a));
    }
}
