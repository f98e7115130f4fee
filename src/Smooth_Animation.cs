/*
 * Follows the target from behind. Each LateUpdate eases this object's yaw and height toward the
 * target's, places it distance units behind the target along the eased yaw, then aims it at the
 * target.
 */
using UnityEngine;

public class Smooth_Animation : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate () {

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// The Lerp factor is damping times deltaTime, so with rotationDamping 3 at 0.02 s per
		// frame the yaw closes 6% of the remaining gap.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;  
		
		Vector3 temp = transform.position;
		temp.y = currentHeight;  
		transform.position = temp;
		
		transform.LookAt (target);
	}
}
