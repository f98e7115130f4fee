/*
 * Spins the object about its local z axis at a random speed; integer Random.Range excludes its
 * max, so the speed is 30 to 79 or -80 to -31 degrees per second.
 */
using UnityEngine;

public class Blade_Rotaion : MonoBehaviour {

    public float Speed;


	
	void Start () {

        if(Random.Range(0,2) == 1)
        {
            Speed = Random.Range(30, 80);
        }
        else
        {
            Speed = Random.Range(-80, -30);
        }
	
	}

    //Rotate the gameobject
	void Update () {

        Vector3 Euler_Angle = transform.localEulerAngles;

        Euler_Angle.z += Speed * Time.deltaTime;

        transform.localEulerAngles = Euler_Angle;
	
	}
}
