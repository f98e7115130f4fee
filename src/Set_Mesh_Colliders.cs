/*
 * Runs once in the editor: adds a MeshCollider to each object at or under this one that has a
 * MeshFilter but no MeshCollider, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Set_Mesh_Colliders : MonoBehaviour
{
    void Update()
    {
        MeshFilter[] Filters = GetComponentsInChildren<MeshFilter>();

        foreach(MeshFilter M in Filters)
        {
            if (!M.gameObject.GetComponent<MeshCollider>())
            {
                M.gameObject.AddComponent<MeshCollider>();

                print("Mesh Colliders set");
            }
        }

        DestroyImmediate(this);
    }
}
