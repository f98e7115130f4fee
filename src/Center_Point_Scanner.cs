/*
 * Finds the midpoint of a surface along one world axis by moving this object forward and
 * raycasting straight down each frame. The first hit sets Start_Point and drops a marker, and
 * every later hit moves End_Point. The first miss after a hit closes the span, drops markers at
 * the last hit and at the midpoint, and saves the midpoint in PlayerPrefs under the axis letter
 * plus this object's name, the key form Set_My_Position reads. Scanning then stops until
 * Start_Scaning is set again.
 */
using UnityEngine;

public class Center_Point_Scanner : MonoBehaviour
{
    public float Speed;

    public bool Start_Scaning;
    public bool Edge_Started;

    private RaycastHit H;

    public bool Scan_Completed;

    public enum Axis
    {
        X,
        Y,
        Z
    }

    public Axis Global_Axis;


    public float Start_Point;
    public float End_Point;
    public float Center_Point;

    public GameObject Prefab_Obj;

    void Update ()
    {
        if (Start_Scaning)
        {
            // Movement follows this object's own z axis, while Global_Axis picks which world
            // coordinate is measured; the span only tracks travel when the two line up.
            transform.Translate(0f, 0f, (Speed * Time.deltaTime));

            // A hit either opens the span or pushes its far end further. A miss leaves H as the
            // last hit.
            RaycastHit Hit;
            if (Physics.Raycast(transform.position, Vector3.down, out Hit))
            {
                H = Hit;

                if (!Edge_Started)
                {
                    Edge_Started = true;

                    switch (Global_Axis)
                    {
                        case Axis.X:
                            Start_Point = H.point.x;
                            break;

                        case Axis.Y:
                            Start_Point = H.point.y;
                            break;

                        case Axis.Z:
                            Start_Point = H.point.z;
                            break;
                    }

                    Instantiate(Prefab_Obj, H.point, Quaternion.identity);
                }

                switch (Global_Axis)
                {
                    case Axis.X:
                        End_Point = H.point.x;
                        break;

                    case Axis.Y:
                        End_Point = H.point.y;
                        break;

                    case Axis.Z:
                        End_Point = H.point.z;
                        break;
                }
            }
            else
            {
                // A miss before any hit changes nothing, so the scanner keeps moving until it
                // first reaches the surface.
                if (Edge_Started)
                {
                    Instantiate(Prefab_Obj, H.point, Quaternion.identity);

                    Scan_Completed = true;
                    Edge_Started = false;
                    Start_Scaning = false;

                    // Midpoint example: Start_Point 2 and End_Point 10 give 2 + (10 - 2) / 2 = 6.
                    Center_Point = Start_Point + ((End_Point - Start_Point) / 2f);

                    switch (Global_Axis)
                    {
                        case Axis.X:
                            // Only the measured coordinate is saved; the midpoint marker takes its
                            // other two coordinates from the last hit.
                            PlayerPrefs.SetFloat("X_" + name, Center_Point);
                            PlayerPrefs.Save();
                            Instantiate(Prefab_Obj, new Vector3(Center_Point, H.point.y, H.point.z), Quaternion.identity);
                            break;

                        case Axis.Y:
                            PlayerPrefs.SetFloat("Y_" + name, Center_Point);
                            PlayerPrefs.Save();
                            Instantiate(Prefab_Obj, new Vector3(H.point.x, Center_Point, H.point.z), Quaternion.identity);
                            break;

                        case Axis.Z:
                            PlayerPrefs.SetFloat("Z_" + name, Center_Point);
                            PlayerPrefs.Save();
                            Instantiate(Prefab_Obj, new Vector3(H.point.x, H.point.y, Center_Point), Quaternion.identity);
                            break;
                    }
                }
            }
        }
    }
}
