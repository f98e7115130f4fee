/*
 * While Set_Mat is on, every editor Update assigns Mat to the mesh renderers on this object and
 * its active children.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_Materials : MonoBehaviour
{
    public MeshRenderer[] Objs;

    public bool Set_Mat;

    public Material Mat;

    void Update()
    {
        if (Set_Mat)
        {
            Objs = GetComponentsInChildren<MeshRenderer>();

            foreach(MeshRenderer M in Objs)
            {
                M.material = Mat;
            }
        }
    }
}
