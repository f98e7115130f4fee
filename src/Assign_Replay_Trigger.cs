/*
 * Runs once in the editor: spawns the replay prefab at the position and rotation of a piece near
 * the track's end, parents it here, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_Replay_Trigger : MonoBehaviour
{
    public GameObject Prefab_Replay;

    void Update ()
    {
        My_Track_Objs MTO = GetComponent<My_Track_Objs>();


        GameObject Prefab = Instantiate(Prefab_Replay);

        // Uses the fourth piece from the end; with 10 pieces that is index 6, so the list needs at
        // least four entries.
        Prefab.transform.position = MTO.My_Objs[MTO.My_Objs.Count - 4].transform.position;
        Prefab.transform.eulerAngles = MTO.My_Objs[MTO.My_Objs.Count - 4].transform.eulerAngles;
        Prefab.transform.SetParent(transform);

        Prefab.name = Prefab_Replay.name;

        DestroyImmediate(this);
    }
}
