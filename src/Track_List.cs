/*
 * Holds the prefabs Construct_Track builds from: middle pieces, end pieces, the start piece and
 * the empty track parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class Track_List : MonoBehaviour
{
    public List<GameObject> Track_Objs = new List<GameObject>();
    public List<GameObject> End_Objss;
    public GameObject Start_Obj;

    public GameObject EmptyObject;
}
