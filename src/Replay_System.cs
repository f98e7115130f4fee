using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the ball's position every fixed step while Input_Control allows it, until stopped.
/// </summary>
public class Replay_System : MonoBehaviour {

	public List<Vector3> Ball_Positions = new List<Vector3> ();
	Input_Control IC;
	Transform Ball;
	bool Stopped;

	void Start () {
		IC = GameObject.FindWithTag ("Cam_UI").GetComponent<Input_Control> ();
		Ball = GameObject.FindWithTag ("ball").transform;
	}

	void FixedUpdate () {

		if (IC.AllowStoringReplay && !Stopped) {
			Ball_Positions.Add (Ball.position);
		}
	}

	public void Stop_Recording_Replay () {
		// What was recorded so far is kept.
		Stopped = true;
	}
}
