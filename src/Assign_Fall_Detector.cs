/*
 * Runs once in the editor: finds the lowest y among the tracked pieces, spawns the fall detector
 * one unit below it at x and z zero, parents it here, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_Fall_Detector : MonoBehaviour
{
    public GameObject Prefab_FD;

    void Update ()
    {
        // Min starts at 0, so if every piece sits above 0 the detector goes to y = -1.
        float Min = 0f;

        My_Track_Objs MTO = GetComponent<My_Track_Objs>();

        foreach(GameObject I in MTO.My_Objs)
        {
            if(I.transform.position.y < Min)
            {
                Min = I.transform.position.y;
            }
        }

        GameObject FD = Instantiate(Prefab_FD, new Vector3(0f, Min - 1f, 0f), Quaternion.identity) as GameObject;
        FD.transform.SetParent(transform);
        FD.name = Prefab_FD.name;
        DestroyImmediate(this);
    }
}
