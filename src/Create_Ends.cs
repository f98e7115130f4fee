/*
 * Runs once in the editor: moves the first end point three units ahead on local z, then removes
 * itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Create_Ends : MonoBehaviour
{
	void Update ()
    {
        Transform End_Holder = GetComponent<My_Ends>().Ends[0];

        End_Holder.localPosition = new Vector3(0f, 0f, 3f);
    
        DestroyImmediate(this);
	}
}
