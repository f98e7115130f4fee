/*
 * Holds references to a level's Level_Details and Spline; Awake does nothing.
 */
using UnityEngine;

public class Track_Data : MonoBehaviour {

	public Level_Details LD;
	public Spline S;
	void Awake () {
	}
	

}
