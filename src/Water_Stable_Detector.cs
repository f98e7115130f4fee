/*
 * Freezes any object named Water that collides with this one by making its Rigidbody kinematic
 * with gravity off.
 */
using UnityEngine;

public class Water_Stable_Detector : MonoBehaviour {

	void OnCollisionEnter(Collision C){

		if (C.gameObject.name == "Water") {

			C.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			C.gameObject.GetComponent<Rigidbody>().useGravity = false;

		}
	}
}
