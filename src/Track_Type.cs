/*
 * Start and Update are empty, so adding this component changes no behavior.
 */
using UnityEngine;

public class Track_Type : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
