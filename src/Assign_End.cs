/*
 * Wires the End object into My_Ends once, then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_End : MonoBehaviour {


	void Update () {

        GetComponent<My_Ends>().Ends[0] = GameObject.Find("End").transform;

        DestroyImmediate(this);
	
	}
	

}
