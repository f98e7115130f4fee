/*
 * In the editor, unparents and hides the first mesh renderer's object found in the loaded scenes,
 * then destroys this object.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Extract_Child : MonoBehaviour
{
    void Update()
    {
        MeshRenderer Renderer = FindObjectOfType<MeshRenderer>();

        if (Renderer)
        {
            GameObject Obj = Renderer.gameObject;

            Obj.transform.SetParent(null);
            Obj.SetActive(false);

            DestroyImmediate(gameObject);
        }
    }
}
