/*
 * Moves this object onto the target ball every frame; on start it raises the ball's spin cap and
 * stops Camera_Rotation.
 */
using UnityEngine;

public class Ball_Follow : MonoBehaviour {

    public Transform Target_Ball;

    void Start()
    {
        Target_Ball.GetComponent<Rigidbody>().maxAngularVelocity = 200;
        GetComponent<Camera_Rotation>().enabled = false;
    }


	// Follow Player
	void Update () {

        transform.position = Target_Ball.position;
	
	}
}
