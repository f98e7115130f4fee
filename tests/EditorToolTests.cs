using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Make;
using static UnityEngine.Host;
using Op = Add_Obstacle.Obstacle_Operation;

// Editor tools run on their first Update.
public class EditorToolTests : EngineTest
{
    static GameObject Piece(string name) // a track prefab; Ends[0] sits 3 ahead
    {
        var p = Go(name);
        p.Add<My_Ends>().Ends = new List<Transform> { Go("End", 0, 0, 3, p) };
        return Asset(p.gameObject);
    }

    /// <summary>
    /// Builds n pieces named P0 onward, each 3 further along z and dy further along y: Row(3, 0)
    /// gives z 0, 3 and 6 at y 0, and Row(5, -1) puts P4 at (0, -4, 12).
    /// </summary>
    static List<GameObject> Row(int n, float dy) => Enumerable.Range(0, n).Select(i => Go("P" + i, 0, dy * i, 3 * i).gameObject).ToList();

    [Fact]
    public void Construct_Track_chains_pieces_and_NextTrack_hides_the_old_course()
    {
        var empty = Go("Empty");
        empty.Add<My_Track_Objs>(); empty.Add<Set_Hit_Numbers>();
        var ct = Built(() => Add<Construct_Track>("Tracks"));
        var tl = ct.TL = ct.transform.Add<Track_List>();
        tl.EmptyObject = Asset(empty.gameObject);
        tl.Start_Obj = Piece("Start");
        tl.Track_Objs.Add(Piece("Mid"));
        tl.End_Objss = new List<GameObject> { Piece("Finish") };
        // Five objects in all: the start piece, three middle pieces and the finish piece.
        ct.Max_Objs = 5;
        Frames(2);
        Transform first = ct.Track_Parent;
        var objs = first.GetComponent<My_Track_Objs>().My_Objs;
        // Each name carries the piece's 1-based place in the chain ahead of the prefab's name.
        Assert.Equal(new[] { "1_Start", "2_Mid", "3_Mid", "4_Mid", "5_Finish" }, objs.Select(o => o.name));
        // Each piece starts at the previous piece's end, 3 further on, so piece i sits at z 3i: 0,
        // 3, 6, 9 and 12.
        for (int i = 0; i < 5; i++) Near(0, 0, 3 * i, objs[i].transform.position);
        // The first course is named Track__0, its hit counter counts the five pieces, and the tool
        // has switched itself off.
        Assert.True(first.name == "Track__0" && first.GetComponent<Set_Hit_Numbers>().C == 5 && !ct.enabled);
        // NextTrack builds a new course, Track__1, and hides the old one instead of destroying it.
        ct.NextTrack = ct.enabled = true; Frames(1);
        Transform second = ct.Track_Parent;
        Assert.True(first && !first.gameObject.activeSelf && second.name == "Track__1");
        ct.enabled = true; Frames(1); // without NextTrack the course is rebuilt in place
        // The rebuild destroys Track__1 and makes a new course with the same name, while the
        // hidden Track__0 stays.
        Assert.True(!second && first && ct.Track_Parent.name == "Track__1");
    }

    [Fact]
    public void Add_Obstacle_operations_with_and_without_an_obstacle()
    {
        Asset(new GameObject("Hill"));
        var ao = Built(() => { var s = Go("Slot", 0, 0, 10, Go("Piece")); s.Add<Add_Obstacle_Pos>(); return s.Add<Add_Obstacle>(); });
        ao.obstacle = Obstacle_Container.Obstacle.Hill;
        // Sets the operation, re-enables the tool for one frame, then returns whatever
        // Current_Obstacle holds.
        GameObject Run(Op op) { ao.Operation = op; ao.enabled = true; Frames(1); return ao.Current_Obstacle; }
        GameObject first = Run(Op.Add);
        Assert.True(first.name == "Hill" && first.transform.parent.name == "Piece");
        // The slot sits at z 10 under Piece, yet the hill is expected 1.5 short of it, at 8.5, and
        // is parented to Piece rather than to the slot.
        Near(0, 0, 8.5f, first.transform.position);
        // A second Add keeps the existing hill instead of making another one.
        Assert.Same(first, Run(Op.Add));
        GameObject second = Run(Op.Replace);
        // Replace destroys the first hill and makes a new one; Delete then destroys that one and
        // leaves Current_Obstacle null.
        Assert.True(second && !first && Run(Op.Delete) == null && !second);
        Assert.Null(Run(Op.Delete));
        // Delete with no obstacle present returns null and logs this message.
        Assert.Contains("No obstacle to delete..", Log);
        // Replace with no obstacle present still creates a Hill.
        Assert.Equal("Hill", Run(Op.Replace).name);
    }

    [Fact]
    public void Spline_Points_and_Create_Camera_Path_make_the_walkthrough()
    {
        var td = Built(() =>
        {
            Add<Spline>("Cam_Path");
            var pieces = Row(3, 0);
            pieces.ForEach(p => { p.transform.Add<My_Spline_Node>(); p.transform.Add<Add_Spline_Points>(); });
            var d = Add<Track_Data>("Course");
            d.transform.Add<My_Track_Objs>().My_Objs = pieces;
            d.transform.Add<Create_Camera_Path>();
            return d;
        });
        Frames(1);
        Transform path = td.S.transform;
        // The path is made under the course it runs along.
        Assert.True(path.name == "Walkthrough_Path" && path.parent == td.transform);
        Near(2, 4, 8, path.position);
        // The points are named and ordered from the last piece back, so child 0 is 0002.
        Assert.Equal(new[] { "0002", "0001", "0000" }, Enumerable.Range(0, 3).Select(i => path.GetChild(i).name));
        // Spline position 0 lies 2 above P2 at z 6 and position 1 lies 2 above P0 at z 0, so the
        // path runs from the last piece to the first.
        Near(0, 2, 6, td.S.GetPositionOnSpline(0));
        Near(0, 2, 0, td.S.GetPositionOnSpline(1));
    }

    [Fact]
    public void Assign_tools_place_trigger_detector_and_end()
    {
        var (course, piece, end) = Built(() =>
        {
            var c = Go("Course");
            var objs = Row(5, -1);
            // P1, the piece at (0, -1, 3), is turned 90° about y.
            objs[1].transform.eulerAngles = new Vector3(0, 90, 0);
            c.Add<My_Track_Objs>().My_Objs = objs;
            c.Add<Assign_Replay_Trigger>().Prefab_Replay = Asset(new GameObject("Replay"));
            c.Add<Assign_Fall_Detector>().Prefab_FD = Asset(new GameObject("Fall"));
            var p = Add<My_Ends>("Piece");
            p.Ends = new List<Transform> { null };
            p.transform.Add<Assign_End>(); // puts "End" at Ends[0], then Create_Ends moves it
            p.transform.Add<Create_Ends>();
            return (c, p, Go("End", 5, 5, 5, p.transform));
        });
        Frames(1);
        Transform replay = GameObject.Find("Replay").transform, fall = GameObject.Find("Fall").transform;
        // Both prefabs are placed under the course, and Assign_End fills the empty Ends slot with
        // the child named End.
        Assert.True(replay.parent == course && fall.parent == course && piece.Ends[0] == end);
        // The replay trigger lands on P1's position, (0, -1, 3).
        Near(0, -1, 3, replay.position);
        // The fall detector is expected at y -5, one unit under P4, the lowest piece at y -4.
        Near(0, -5, 0, fall.position);
        Near(0, 0, 3, end.localPosition);
    }

    [Fact]
    public void Set_Mesh_Colliders_and_Destroy_Objects()
    {
        var (root, a, b) = Built(() =>
        {
            var r = Go("Root");
            r.Add<Set_Mesh_Colliders>(); // only Bare lacks one
            Add<MeshFilter>("Bare", parent: r);
            Add<MeshFilter>("Done", parent: r).transform.Add<MeshCollider>();
            var d = Add<Destroy_Objects>("Cleaner");
            d.Objs.AddRange(new[] { Add<BoxCollider>("A"), Add<BoxCollider>("B") });
            return (r, d.Objs[0], d.Objs[1]);
        });
        Frames(1);
        // Bare gains a MeshCollider and Done keeps its single one, so each name appears only once.
        Assert.Equal(new[] { "Bare", "Done" }, root.GetComponentsInChildren<MeshCollider>().Select(c => c.name));
        // Destroy_Objects removes one listed object per frame, in list order: A after the first
        // frame and B after the second.
        Assert.True(!a && b);
        Frames(1); Assert.False(b);
    }

    [Fact]
    public void Hierarchy_tools_extract_reparent_wrap_paint_and_strip()
    {
        var mat = new Material((Shader)null);
        var (holder, loose, mesh, wrap, paint, c) = Built(() =>
        {
            var h = Go("Holder");
            h.Add<Extract_Child>(); // takes the first MeshRenderer: Loose
            var l = Add<MeshRenderer>("Loose", parent: h).transform;
            var m = Add<MeshRenderer>("Mesh", 10, parent: Add<ReAssign_Objects>("Re", 10).transform).transform;
            var w = Add<Add_New_Components>("Wrap", 5).transform;
            var p = Add<Assign_Materials>("Paint");
            p.Set_Mat = true; p.Mat = mat;
            for (int i = 0; i < 2; i++) Add<MeshRenderer>("Part", parent: p.transform);
            Add<Delete_Colliders>("Deleter");
            return (h, l, m, w, p, new[] { Add<BoxCollider>("C1"), Add<BoxCollider>("C2") });
        });
        Frames(1);
        // Extract_Child unparents Loose, leaves it inactive and destroys the holder.
        Assert.True(!holder && loose && loose.parent == null && !loose.gameObject.activeSelf);
        Near(8.5f, 0, 0, mesh.parent.position);
        // The new parent at x 8.5 plus the local offset of 1.5 put the mesh at x 10.
        Near(1.5f, 0, 0, mesh.localPosition);
        Assert.Equal("Wrap", wrap.parent.name);
        Near(3.5f, 0, -3, wrap.parent.position);
        // Wrap, made at x 5, gains a parent named Wrap at (3.5, 0, -3), and its local (1.5, 0, 3)
        // adds back to (5, 0, 0).
        Near(1.5f, 0, 3, wrap.localPosition);
        // Every MeshRenderer under Paint gets the same Material instance.
        Assert.All(paint.GetComponentsInChildren<MeshRenderer>(), r => Assert.Same(mat, r.material));
        // Delete_Colliders also removes one collider per frame: C1 first, then C2.
        Assert.True(!c[0] && c[1]);
        Frames(1); Assert.False(c[1]);
    }

    [Fact]
    public void Scanners_save_points_and_Set_My_Position_restores_them()
    {
        var (edge, center, flag) = Built(() =>
        {
            // The ground box spans x -2 to 2, y -0.5 to 0.5 and z 0 to 10.
            Add<BoxCollider>("Ground", 0, 0, 5).size = new Vector3(4, 1, 10);
            return (Add<Edge_Scanner>("Edge", -1, 5, -2.5f), Add<Center_Point_Scanner>("Gate", 1, 5, -2.5f), Add<Set_My_Position>("Flag"));
        });
        edge.Obj = new List<Transform> { flag.transform, edge.transform };
        center.Global_Axis = Center_Point_Scanner.Axis.Z;
        center.Prefab_Obj = Asset(new GameObject("Marker"));
        edge.Speed = center.Speed = 60; // one unit a frame: over the ground from z 0.5 to 9.5
        edge.Start_Scaning = center.Start_Scaning = true;
        // Starting from z -2.5, a scanner reaches 9.5 after 12 frames, so 20 frames are enough to
        // finish the gate's scan.
        Frames(20);
        // 5 is the middle of the ground's run along Z: (0.5 + 9.5) / 2.
        Assert.Equal(5, PlayerPrefs.GetFloat("Z_Gate"), 3);
        // The edge scanner is still enabled, with one object left in its list.
        Assert.True(center.Scan_Completed && !center.Start_Scaning && edge.enabled);
        edge.Start_Scaning = true; Frames(1); // the next object: one unit on
        Assert.True(!edge.enabled && PlayerPrefs.GetFloat("Z_Edge") == 1.5f);
        flag.Set_Position = true; Frames(1);
        // Flag moves to the first point saved: the Edge scanner's x of -1, the ground's top at y
        // 0.5, and z 0.5.
        Near(-1, 0.5f, 0.5f, flag.transform.position);
    }
}
