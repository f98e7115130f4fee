/*
 * Runs once in the editor: creates a child marker 1.5 units back on local z, assigns it as Pos of
 * the Add_Obstacle on this object, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Add_Obstacle_Pos : MonoBehaviour
{
    void Update ()
    {
        GameObject Prefab = new GameObject();
        Prefab.name = "Obatacle_Pos";
        Prefab.transform.SetParent(transform);
        Prefab.transform.localEulerAngles = Vector3.zero;
        Prefab.transform.localScale = Vector3.one;
        Prefab.transform.localPosition = new Vector3(0f, 0f, -1.5f);

        GetComponent<Add_Obstacle>().Pos = Prefab.transform;

        DestroyImmediate(this);
    }
}
