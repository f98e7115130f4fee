/*
 * Runs once in the editor: wraps this object in a new parent placed at local offset (-1.5, 0, -3)
 * from it and named after it, then removes the temporary object and this component.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Add_New_Components : MonoBehaviour
{
    void Update()
    {
        GameObject Holder = new GameObject();
        GameObject Holder_2 = Instantiate(Holder) ;

        Holder_2.transform.SetParent(transform);
        Holder_2.transform.localPosition = new Vector3(-1.5f, 0f, -3);
        Holder_2.transform.localEulerAngles = Vector3.zero;
        Holder_2.transform.localScale = Vector3.one;

        // Detaching first leaves the new parent at the world pose it took from this object.
        Holder_2.transform.SetParent(null);

        transform.SetParent(Holder_2.transform);

        Holder_2.name = name;

        DestroyImmediate(Holder);
        DestroyImmediate(this);
    }
}
