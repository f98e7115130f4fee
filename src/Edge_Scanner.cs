/*
 * Records the first surface point below a moving scanner for each entry in Obj in turn. While
 * Start_Scaning is set, the scanner moves along its own z axis and raycasts down. The first hit
 * saves that point in PlayerPrefs under X_, Y_ and Z_ plus the current entry's name, then moves on
 * to the next entry. After the last entry the component disables itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class Edge_Scanner : MonoBehaviour
{
    public float Speed;

    public List<Transform> Obj;

    public bool Start_Scaning;

    public bool Found_Edge;

    private RaycastHit H;

    public int Current_Obj;

    void Update()
    {
        if (Start_Scaning)
        {
            transform.Translate(0f, 0f, (Speed * Time.deltaTime));

            if (!Found_Edge)
            {
                if (Physics.Raycast(transform.position, Vector3.down, out H))
                {
                    print("Found the edge. Object Position Saved");
                    Found_Edge = true;

                    PlayerPrefs.SetFloat("X_" + Obj[Current_Obj].name, H.point.x);
                    PlayerPrefs.SetFloat("Y_" + Obj[Current_Obj].name, H.point.y);
                    PlayerPrefs.SetFloat("Z_" + Obj[Current_Obj].name, H.point.z);

                    // Scanning stops after each hit and the edge is cleared; the next object
                    // needs Start_Scaning set again.
                    Start_Scaning = false;
                    Found_Edge = false;

                    Current_Obj++;

                    // The check follows the increment, so with three entries the component
                    // disables itself once Current_Obj reaches 3.
                    if(Current_Obj == Obj.Count)
                    {
                        print("All objects positions are saved for current set");
                        enabled = false;
                    }
                }
            }
        }
    }
}
