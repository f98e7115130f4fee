/*
 * While enabled in the editor, each Update destroys one collider found in the loaded scenes, so
 * colliders go one per frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Delete_Colliders : MonoBehaviour
{
    public Collider BC;

    void Update()
    {
        BC = FindObjectOfType<Collider>();

        if (BC)
        {
            DestroyImmediate(BC);
            print("Destroyed..");
        }
    }
}
