/*
 * Runs once in the editor: creates a child named Spline_Node two units above this object, stores
 * it as the My_Spline_Node's Node, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Add_Spline_Points : MonoBehaviour
{
	void Update ()
    {
        GameObject Prefab = new GameObject();
        Prefab.name = "Spline_Node";
        Prefab.transform.SetParent(transform);
        Prefab.transform.localPosition = new Vector3(0f, 2f, 0f);
        Prefab.transform.localEulerAngles = Vector3.zero;
        Prefab.transform.localScale = Vector3.one;

        GetComponent<My_Spline_Node>().Node = Prefab;

        DestroyImmediate(this);
    }
}
