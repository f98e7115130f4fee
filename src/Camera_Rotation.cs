using UnityEngine;

public class Camera_Rotation : MonoBehaviour {


    public float Speed;

	//Perform an endless rotation when level shuffling
	void Update () {

      



        //Change Euler of GameObject to Target
        Vector3 Euler_Angle = transform.eulerAngles;

        // Speed is in degrees per second around world Y, and the angle wraps so it can spin
        // forever.
        Euler_Angle.y += Speed * Time.deltaTime;
        transform.eulerAngles = Euler_Angle;

      
	
	}
}
