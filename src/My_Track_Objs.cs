/*
 * Lists the pieces of one built track in placement order, for the editor tools to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class My_Track_Objs : MonoBehaviour
{
    public List<GameObject> My_Objs = new List<GameObject>();
}
