/*
 * Runs once in the editor: moves this object's pivot 1.5 units along the negative local x of its
 * first rendered child, which keeps its world pose, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ReAssign_Objects : MonoBehaviour
{
	void Update ()
    {
        Transform Mater = GetComponentInChildren<Renderer>().transform;
        Mater.SetParent(null);

        transform.SetParent(Mater);

        transform.localPosition = new Vector3(-1.5f, 0f, 0f);

        transform.SetParent(null);
        Mater.SetParent(transform);
        DestroyImmediate(this);
	}
}
