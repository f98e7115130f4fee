/*
 * When Set_Position is ticked, moves this object to the point saved under X_, Y_ and Z_ plus its
 * name, with 0 for any missing key, then disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Set_My_Position : MonoBehaviour
{
    public bool Set_Position;

    void Update()
    {
        if (Set_Position)
        {
            transform.position = new Vector3(PlayerPrefs.GetFloat("X_" + name), PlayerPrefs.GetFloat("Y_" + name), PlayerPrefs.GetFloat("Z_" + name));

            print(name + " Position Set!!");

            Set_Position = false;

            enabled = false;
        }
    }
}
