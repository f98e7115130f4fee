/*
 * On ball contact, enables replay storing on the Cam_UI input control, then disables this trigger.
 */
using UnityEngine;

public class Start_Replay_Trigger : MonoBehaviour {


	void OnTriggerEnter(Collider C){

		if (C.tag == "ball") {
			GameObject.FindWithTag ("Cam_UI").GetComponent <Input_Control> ().AllowStoringReplay = true;

			gameObject.SetActive(false);
		}

	}

}
