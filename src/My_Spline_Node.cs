/*
 * Holds the node that Create_Camera_Path collects from each track piece.
 */
using UnityEngine;

public class My_Spline_Node : MonoBehaviour
{
    public GameObject Node;
}
