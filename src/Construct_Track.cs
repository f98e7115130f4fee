/*
 * Builds a random track in the editor from the prefabs in a Track_List. Each Update clears the
 * previous build, creates a parent named Track__ plus Track_Number, then chains a start piece,
 * random middle pieces and a random end piece, each spawned at the first end point of the piece
 * before it. Pieces are named with a running count and added to the parent's My_Track_Objs list,
 * so EmptyObject must carry that component. Placing the end piece disables the component, so one
 * Update builds one track.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Construct_Track : MonoBehaviour
{
    public Track_List TL;

    public bool NextTrack;

    public int Max_Objs;

    [Header("Will be used at runt time")]
    public int Track_Number;

    public int Total_Tracks;
    public int Total_Ends;

    public Transform Current_Parent;

    public Transform Track_Parent;
    public int Current_Track_Number;

    void Clear_All_Tracks()
    {
        if (NextTrack)
        {
            // With NextTrack set, the old track is kept but hidden and the number moves on, so the
            // new parent gets a new name; Track_Parent must exist on this path.
            Track_Number++;
            Track_Parent.gameObject.SetActive(false);
        }
        else
        {
            if (Track_Parent)
            {
                Track_Parent.GetComponent<My_Track_Objs>().My_Objs.Clear();

                // The old parent is destroyed only while its name still matches the current
                // Track_Number.
                if (Track_Parent.name == "Track__" + Track_Number.ToString())
                {
                    DestroyImmediate(Track_Parent.gameObject);
                }
            }
        }

        Current_Track_Number = 0;
    }

    void Set_Track_Parent()
    {
        // The int form of Random.Range excludes its upper bound, so these counts let every index
        // from 0 to Count - 1 be picked.
        Total_Tracks = TL.Track_Objs.Count;
        Total_Ends = TL.End_Objss.Count;

        GameObject Prefab = Instantiate(TL.EmptyObject, Vector3.zero, Quaternion.identity) as GameObject;
        Track_Parent = Prefab.transform;

        Track_Parent.name = "Track__" + Track_Number.ToString();
    }

    void Set_Start_Object()
    {
        Current_Track_Number++;
        GameObject Prefab = Instantiate(TL.Start_Obj, Track_Parent.position, Track_Parent.rotation) as GameObject;

        Prefab.transform.SetParent(Track_Parent);

        Prefab.name = Current_Track_Number.ToString() + "_" + TL.Start_Obj.name;

        Track_Parent.GetComponent<My_Track_Objs>().My_Objs.Add(Prefab);

        // Ends[0] of each piece is where the next piece is attached.
        Current_Parent = Prefab.GetComponent<My_Ends>().Ends[0];
    }

    void Set_End_Object()
    {
        Current_Track_Number++;
        int Index = Random.Range(0, Total_Ends);

        GameObject Prefab = Instantiate(TL.End_Objss[Index], Current_Parent.position, Current_Parent.rotation) as GameObject;

        Prefab.transform.SetParent(Track_Parent);

        Prefab.name = Current_Track_Number.ToString() + "_" + TL.End_Objss[Index].name;

        Track_Parent.GetComponent<My_Track_Objs>().My_Objs.Add(Prefab);

        Current_Parent = Prefab.GetComponent<My_Ends>().Ends[0];

        enabled = false;
        NextTrack = false;
    }

    void Generate_One_Object()
    {
        Current_Track_Number++;
        int Index = Random.Range(0, Total_Tracks);

        GameObject Prefab = Instantiate(TL.Track_Objs[Index], Current_Parent.position, Current_Parent.rotation) as GameObject;

        Prefab.transform.SetParent(Track_Parent);

        Prefab.name = Current_Track_Number.ToString() + "_" + TL.Track_Objs[Index].name;

        Track_Parent.GetComponent<My_Track_Objs>().My_Objs.Add(Prefab);

        Current_Parent = Prefab.GetComponent<My_Ends>().Ends[0];

        // At least one middle piece is always placed. With Max_Objs 5: start is 1, middles are 2,
        // 3 and 4, and the end piece is 5, since 4 < 4 fails.
        if (Current_Track_Number < Max_Objs - 1)
        {
            Generate_One_Object();
        }
        else
        {
            Set_End_Object();
        }
    }

    void Update()
    {
        // Clearing runs first so Current_Track_Number is back at 0 before the start piece takes
        // number 1.
        Clear_All_Tracks();
     
        Set_Track_Parent();
        Set_Start_Object();
        
        Generate_One_Object();
    }
}
