// The build settings and one builder per scene: each makes the objects that scene holds, as the scene
// file would (names, tags, components, inspector values, references), and lists its uGUI buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The current scene's uGUI buttons: name → the button object and the method it is wired to.</summary>
    public static Dictionary<string, (GameObject button, Action press)> Buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>The current scene's uGUI texts.</summary>
    public static List<Text> Texts = new List<Text>();

    /// <summary>
    /// Made once in Register and shared by every level scene built afterwards.
    /// </summary>
    static GameObject applause, waterOnly;
    /// <summary>
    /// Course pieces use the opaque shader; water and the camera's fade material use the
    /// transparent one.
    /// </summary>
    static readonly Shader opaque = new Shader { name = "Standard" }, transparent = new Shader { name = "Transparent" };

    /// <summary>
    /// Must run before the first load. Scene indices follow this order: 0 Splash, 1 MainMenu, 2
    /// Store, then 3 to 27 for "Level 1" to "Level 25", which all use the same builder.
    /// </summary>
    public static void Register()
    {
        Host.Scenes.Add(("Splash", Splash));
        Host.Scenes.Add(("MainMenu", MainMenu));
        Host.Scenes.Add(("Store", Store));
        for (int n = 1; n <= 25; n++) Host.Scenes.Add(("Level " + n, Level));
        // Seven assets, "Ball_1" to "Ball_7", each with a MeshFilter holding a mesh of the same
        // name.
        for (int i = 1; i <= 7; i++) Host.Asset(new GameObject("Ball_" + i)).AddComponent<MeshFilter>().mesh = new Mesh { name = "Ball_" + i };
        applause = Host.Asset(new GameObject("Audio_Applause"));
        applause.AddComponent<AudioSource>();
        waterOnly = Host.Asset(new GameObject("Water_Only"));
        waterOnly.AddComponent<MeshRenderer>().material = new Material(transparent);
    }

    /// <summary>
    /// The parent is set before the position, so x, y and z are local to the parent. With no parent
    /// the object stays at the root.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent) g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static BoxCollider Box(GameObject g, float x, float y, float z, bool trigger = false)
    {
        var b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(x, y, z);
        b.isTrigger = trigger;
        return b;
    }

    // A course piece: renderer, collider and the Block_Data marker that camera fading looks for.
    static GameObject Solid(GameObject g, Material m, float x, float y, float z)
    {
        // Every piece of one track shares the single material m passed in.
        g.AddComponent<MeshRenderer>().sharedMaterials = new[] { m };
        Box(g, x, y, z);
        g.AddComponent<Block_Data>();
        return g;
    }

    /// <summary>
    /// An inactive panel, such as Black_Screen or PowerBar, starts hidden, and so do its children.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool active = true)
    {
        var g = Make(name, parent);
        g.AddComponent<Image>();
        g.SetActive(active);
        return g;
    }

    static Text Txt(string name, Transform parent, string text)
    {
        var t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        Texts.Add(t);
        return t;
    }

    /// <summary>
    /// The button is stored under key, or under its name when key is null. Assigning through the
    /// indexer means a repeated key replaces the earlier entry instead of throwing. That is why a
    /// level's three Restart buttons get keys, except the last one, which keeps "Restart".
    /// </summary>
    static GameObject Btn(string name, Transform parent, Action press, string key = null)
    {
        var g = Panel(name, parent);
        Buttons[key ?? name] = (g, press);
        return g;
    }

    static void Begin()
    {
        // Every builder calls this first, so Buttons and Texts list only the scene built most
        // recently.
        Buttons.Clear();
        Texts.Clear();
    }

    /// <summary>
    /// Puts AnalyticsCode and its GoogleAnalyticsV4 on one "Analytics" object and returns the
    /// analytics component.
    /// </summary>
    static GoogleAnalyticsV4 Analytics(AnalyticsCode.Scene_Type type)
    {
        var g = Make("Analytics");
        var a = g.AddComponent<AnalyticsCode>();
        a.SceneType = type;
        return a.googleAnalytics = g.AddComponent<GoogleAnalyticsV4>();
    }

    /// <summary>
    /// Black_Screen goes under the canvas and starts inactive; Load_Level turns it on when an ad is
    /// shown. Ad sits on the same object as the loader.
    /// </summary>
    static Loading_Manager Loader(Transform canvas)
    {
        var g = Make("Loading_Manager");
        var lm = g.AddComponent<Loading_Manager>();
        lm.Black_Screen = Panel("Black_Screen", canvas, false);
        g.AddComponent<Ad>();
        return lm;
    }

    static void Audio(Transform parent)
    {
        var g = Make("Audio_Manager");
        g.AddComponent<AudioSource>();
        var am = g.AddComponent<Audio_Manager>();
        // Pressing the "Audio" button calls Switch_Audio_Status on this Audio_Manager. The
        // button's Image is handed over along with the two sprites.
        am.Image_Button = Btn("Audio", parent, am.Switch_Audio_Status).GetComponent<Image>();
        am.Audio_ON = new Sprite { name = "Audio_ON" };
        am.Audio_OFF = new Sprite { name = "Audio_OFF" };
    }

    static void Splash()
    {
        Begin();
        // Holds only the component that moves on to the main menu, with a Loading_Time of 2.
        Make("GoToMainMenu").AddComponent<GoToMainMenu>().Loading_Time = 2;
    }

    static void MainMenu()
    {
        Begin();
        Make("Utility").AddComponent<Utility>();
        var menu = Make("Menu");
        menu.AddComponent<AudioSource>().volume = 0.4f;
        menu.AddComponent<MenuMain>();
        menu.AddComponent<MuteButton>();
        Make("CrossPromo").AddComponent<CrossPromoOldGUI>();
        // The selector stands 30 units ahead. Skins and costs pair by index: Classic 0, Stripes
        // 100, Stars 250, Gold 500. Each skin object is a child of the selector.
        var sel = Make("Selector", null, 0, 0, 30);
        string[] skins = { "Classic", "Stripes", "Stars", "Gold" };
        int[] costs = { 0, 100, 250, 500 };
        sel.AddComponent<Selector>().objects = skins.Select((s, i) => new Selector.SelectionObject { gameObject = Make(s, sel.transform), name = s, creditCost = costs[i] }).ToArray();
        var cam = Make("Main Camera", null, 0, 3, -20, "MainCamera");
        cam.AddComponent<Camera>();
        // The camera's targets are the menu view first and the selector second.
        cam.AddComponent<SmoothFollow>().targets = new[] { Make("Menu_View").transform, sel.transform };
        Analytics(AnalyticsCode.Scene_Type.Auto);
    }

    static void Store()
    {
        Begin();
        var canvas = Make("Canvas").transform;
        var g = Make("Store");
        var st = g.AddComponent<Store_Script>();
        st.GAV4 = g.AddComponent<GoogleAnalyticsV4>();
        string[] names = { "Classic", "Golf", "Tennis", "Soccer", "Basket", "Beach", "Gold" };
        // Balls are named "Ball 1" to "Ball 7" and each carries a "Name" text. Prices pair with
        // them by index, so Ball 3, "Tennis", costs 100.
        st.Balls = names.Select((n, i) => { var b = Make("Ball " + (i + 1), g.transform); Txt("Name", b.transform, n); return b; }).ToList();
        st.Prices = new List<int> { 0, 50, 100, 150, 200, 300, 500 };
        st.Lock = Make("Lock", canvas);
        Txt("Text", st.Lock.transform, "Locked");
        st.T_You_Have = Txt("You_Have", canvas, "");
        st.T_Current_Price = Txt("Price", canvas, "");
        st.Button_Unlock_All = Make("Unlock All", canvas); // sells every ball for money: no press here
        st.Button_Select = Btn("Select", canvas, st.On_Click_Select);
        st.Button_Purchase_ball = Btn("Unlock", canvas, st.On_Click_Select); // buys with credits
        Btn("Next", canvas, st.On_Click_Next);
        Btn("Previous", canvas, st.On_Click_Previous);
        Btn("Play", canvas, st.On_Click_Play);
        Btn("Main Menu", canvas, st.On_Click_Main_Menu);
        Btn("More Games", canvas, st.On_More_Games_Clicked);
        st.Loading_Screen = Panel("Loading_Screen", canvas);
        Txt("Text", st.Loading_Screen.transform, "Loading...");
        Loader(canvas);
        Audio(canvas);
    }

    // Every level scene is this one; Enable_Track keeps the track of "Selected_Level".
    static void Level()
    {
        Begin();
        // A fresh material is made on every level build and passed to all 25 tracks.
        var course = new Material(opaque) { name = "Course" };
        var game = Make("Game");
        // Input_Control and Replay_System find the ball by the tag "ball", and Input_Control turns
        // the aim found by the tag "Ball_Follow". Both sit 0.6 above the course.
        var ball = Make("Ball", game.transform, 0, 0.6f, 0, "ball");
        ball.AddComponent<Rigidbody>();
        Box(ball, 1, 1, 1);
        ball.AddComponent<MeshFilter>();
        ball.AddComponent<Ball_Fall_Control>();
        ball.AddComponent<AudioSource>();
        var follow = Make("Ball_Follow", null, 0, 0.6f, 0, "Ball_Follow");
        var cr = follow.AddComponent<Camera_Rotation>();
        cr.Speed = 10;
        follow.AddComponent<Ball_Follow>().Target_Ball = ball.transform;
        // Camera target: 3 up and 6 behind the aim, pitched down 20 degrees.
        Make("Cam_Target", follow.transform, 0, 3, -6, "Cam_Target").transform.localEulerAngles = new Vector3(20, 0, 0);
        // A child of the aim, 1.5 ahead of it, so it turns as the drag turns the aim.
        var arrow = Make("Arrow", follow.transform, 0, 0, 1.5f);
        var sg = game.AddComponent<Start_Game>();
        sg.Ball = ball;
        sg.Ball_Follower = follow.transform;

        var cam = Make("Main Camera", null, 0, 5, -10, "MainCamera");
        cam.AddComponent<Camera>();
        // Integer division gives 3 + i/5 shots. Levels 1–5 allow 3, 6–10 allow 4, and so on up to
        // 7 for levels 21–25; index 0 is level 1.
        cam.AddComponent<Level_Max_Hits>().levelHits = Enumerable.Range(0, 25).Select(i => 3 + i / 5).ToArray();
        cam.AddComponent<Replay_System>();
        var bp = cam.AddComponent<Blocking_Prevention>();
        bp.Transparency = 0.3f;
        bp.mat_trans = new Material(transparent);
        bp.mat_opeq = new Material(opaque);
        // A trigger 5 deep, centred 3 ahead of the camera. The kinematic rigidbody added next lets
        // trigger events fire without physics moving the camera.
        Box(cam, 1, 1, 5, true).center = new Vector3(0, 0, 3);
        cam.AddComponent<Rigidbody>().isKinematic = true;

        var ui = Make("Cam_UI", null, 0, 0, 0, "Cam_UI");
        var um = ui.AddComponent<UI_Manager>();
        var ca = ui.AddComponent<Camera_Animation>();
        // On release, Input_Control adds force along the aim's forward vector times 500.
        ui.AddComponent<Input_Control>().Shot_Power = 500;
        var et = ui.AddComponent<Extra_Tracking>();
        // UI_Manager and Extra_Tracking share this one analytics component.
        um.googleAnalytics = et.GAV4 = ui.AddComponent<GoogleAnalyticsV4>();
        um.CR = cr;
        um.Cam_Parent = follow.transform;
        var c = Make("Canvas", ui.transform).transform;
        // All six panels start active. Input_Control aims and shoots only while Panel_In_Game_UI
        // is active.
        GameObject play = Panel("Panel_In_Game_UI", c), gizmos = Panel("Panel_Gizmos", c), pause = Panel("Panel_Pause", c),
            failed = Panel("Panel_Level_Failed", c), done = Panel("Panel_Level_Completed", c), loading = Panel("Loading_Screen", c);
        (um.Panel_In_Game_UI, um.Panel_Gizmos, um.Panel_Pause, um.Panel_Level_Failed, um.Panel_Level_Completed, um.Loading_Screen) = (play, gizmos, pause, failed, done, loading);
        Txt("Text", loading.transform, "Loading...");
        um.T_Shots_Left = Txt("Shots", play.transform, "");
        Btn("Pause", play.transform, um.On_Click_Pause);
        Btn("Resume", pause.transform, um.On_Click_Resume);
        Btn("Restart", pause.transform, um.On_Click_Restart, "Pause Restart");
        Btn("Main Menu", pause.transform, um.On_Click_Main_Menu, "Pause Main Menu");
        Btn("More Games", pause.transform, um.On_Click_More_Games);
        Audio(pause.transform);
        um.T_Level_Failed = Txt("Title", failed.transform, "");
        Btn("Restart", failed.transform, um.On_Click_Restart, "Failed Restart");
        Btn("Main Menu", failed.transform, um.On_Click_Main_Menu, "Failed Main Menu");
        um.T_Level_Completed = Txt("Title", done.transform, "");
        um.T_Level_Credits = Txt("Level_Credits", done.transform, "");
        um.T_Total_Credits = Txt("Total_Credits", done.transform, "");
        // The Next button is stored in um.Button_Next and also scales up and down through
        // Button_Blink.
        var bb = (um.Button_Next = Btn("Next", done.transform, um.On_Click_Next_Level)).AddComponent<Button_Blink>();
        (bb.Max_Scale, bb.Interval, bb.Speed) = (1.1f, 0.5f, 4);
        Btn("Restart", done.transform, um.On_Click_Restart);
        Btn("Main Menu", done.transform, um.On_Click_Main_Menu);
        Btn("Store", done.transform, um.On_Click_Store);
        ca.Arrow = arrow;
        ca.BPr = bp;
        ca.Canvas_Instruction = Make("Canvas_Instruction", c);
        var blink = Txt("Text", ca.Canvas_Instruction.transform, "Drag to aim, release to shoot").gameObject.AddComponent<Blink_Text>();
        (blink.Max_Col, blink.Min_Col, blink.Col_Blank, blink.Speed, blink.Start_On_Start) = (Color.white, new Color(1, 1, 1, 0.2f), Color.white, 3, true);
        // Input_Control turns the power bar off again after the first shot, once
        // "Instructions_Shown" is still 0.
        ca.PowerBar = Panel("PowerBar", ca.Canvas_Instruction.transform, false);

        var walk = Make("Walkthrough");
        var sa = walk.AddComponent<SplineAnimator>();
        sa.speed = 0.1f;
        var cp = walk.AddComponent<Check_Cam_Path>();
        (cp.SA, cp.Cam_UI, cp.Instantiated_Canvas) = (sa, ui, Make("Canvas_Walkthrough"));
        var ws = walk.AddComponent<Walkthrough_Speed_Controller>();
        ws.Button_Speed = Btn("Speed", cp.Instantiated_Canvas.transform, ws.Apply_Next_Speed).GetComponent<Image>();
        (ws.Speed_Normal, ws.Speed_Double, ws.Speed_Half) = (new Sprite { name = "Speed_Normal" }, new Sprite { name = "Speed_Double" }, new Sprite { name = "Speed_Half" });
        // Skipping ends the walkthrough first and logs the skip after it.
        Btn("Skip", cp.Instantiated_Canvas.transform, () => { cp.End_Walkthrough(); et.OnSkipping_Walkthrough(); });

        var lm = Loader(c);
        var vb = lm.gameObject.AddComponent<Video_Ad_Button_Blink>();
        (vb.AT, vb.Button_Ad, vb.Max_Scale, vb.Interval, vb.Speed) = (lm.gameObject.AddComponent<Ad_Test>(), Make("Video_Ad", gizmos.transform).transform, 1.2f, 0.5f, 4);

        var water = Make("Water_Solutions");
        var wsol = water.AddComponent<Water_Solutions>();
        wsol.Child_Water = Make("Water", water.transform, 0, -0.5f, 8);
        wsol.Water_Only = waterOnly;
        wsol.Button_Sol_1 = Btn("Solution 1", gizmos.transform, wsol.Set_Solution_1);
        wsol.Button_Sol_2 = Btn("Solution 2", gizmos.transform, wsol.Set_Solution_2);
        // The solution buttons are hidden right after they are registered, and press only matches
        // active buttons, so they cannot be pressed until something shows them.
        wsol.Button_Sol_1.SetActive(false);
        wsol.Button_Sol_2.SetActive(false);

        Analytics(AnalyticsCode.Scene_Type.Manual);

        var tracks = Make("Tracks");
        var en = tracks.AddComponent<Enable_Track>();
        (en.SA, en.UM) = (sa, um);
        // All 25 tracks are built inactive; the list's index 0 is Track 1.
        for (int n = 1; n <= 25; n++) en.Tracks.Add(Track(n, tracks.transform, course));
    }

    // One course: pieces along +z from "startposition" to the end trigger, with its camera path.
    static GameObject Track(int n, Transform parent, Material m)
    {
        var t = Make("Track " + n, parent);
        t.SetActive(false);
        var td = t.AddComponent<Track_Data>();
        td.LD = t.AddComponent<Level_Details>();
        // Track 1 pays 100 full and 50 half; track 25 pays 580 and 290.
        td.LD.Full_Credits = 80 + 20 * n;
        td.LD.Half_Credits = td.LD.Full_Credits / 2;
        // Tracks have 3, 4 or 5 pieces, cycling with n. Track 1 has 4 pieces, so end = 3 x 5 + 1 =
        // 16.
        int len = 3 + n % 3;
        float end = (len - 1) * 5 + 1;
        // Pieces 5 apart along z, each 4 wide, 0.2 thick and 5 long. The first is named "Start",
        // the last "End", the rest "Middle".
        for (int i = 0; i < len; i++) Solid(Make(i == 0 ? "Start" : i == len - 1 ? "End" : "Middle", t.transform, 0, 0, i * 5), m, 4, 0.2f, 5);
        Solid(Make("Windmill", t.transform, 0, 2.5f, end / 2), m, 3, 1, 0.3f).AddComponent<Blade_Rotaion>();
        var flag = Make("Flag", t.transform, 0, 2, end).AddComponent<YAnimator>();
        (flag.speed, flag.yOffset) = (3, 0.2f);
        Make("startposition", t.transform, 0, 0.6f, 0);
        var e = Make("End_Trigger", t.transform, 0, 0.6f, end);
        Box(e, 4, 2, 1, true);
        e.AddComponent<AudioSource>();
        e.AddComponent<End_Trigger>().Audio_Applause = applause;
        // The replay trigger sits 5 short of the end, at z 11 on track 1.
        Box(Make("Replay_Trigger", t.transform, 0, 0.6f, end - 5), 4, 2, 1, true).gameObject.AddComponent<Start_Replay_Trigger>();
        // Below the course, and beside it: with no gravity here a ball only leaves it sideways.
        Box(Make("Fall_Detector", t.transform, 0, -5, end / 2, "Fall_Detector"), 30, 1, end + 30);
        // Walls 1 thick and 20 tall at x −8 and 8, the same length as the floor detector.
        foreach (int side in new[] { -8, 8 }) Box(Make("Fall_Detector", t.transform, side, 0, end / 2, "Fall_Detector"), 1, 20, end + 30);
        var path = Make("Path", t.transform, 0, 4, 0);
        td.S = path.AddComponent<Spline>();
        // Four nodes, "0000" to "0003", alternate between x −3 and 3 and sit at z 0, end/3,
        // 2·end/3 and end. On track 1 that is 0, 5.33, 10.67 and 16.
        for (int k = 0; k < 4; k++) Make(k.ToString("0000"), path.transform, k % 2 * 6 - 3, 0, k * end / 3).AddComponent<SplineControlNode>();
        return t;
    }
}
