/*
 * Copies the track piece count into C on every editor Update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Set_Hit_Numbers : MonoBehaviour
{
    public int C;
    void Update ()
    {
        C = GetComponent<My_Track_Objs>().My_Objs.Count;
	}
}
