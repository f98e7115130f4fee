using UnityEngine;

/// <summary>
/// Dragging turns the aim (the Ball_Follow object) about Y; releasing shoots the ball along the aim.
/// </summary>
public class Input_Control : MonoBehaviour {

	public bool AllowStoringReplay;
	public Vector3 Last_Position;
	public bool IsCompleted;
	public int Required_hits;
	public float Shot_Power;
	float Last_Mouse_X;

	void Update () {

		// Aiming and shooting only while in play: pause, the walkthrough and the end panels hide
		// the in-game UI.
		if (!GetComponent<UI_Manager> ().Panel_In_Game_UI.activeSelf) {
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			Last_Mouse_X = Input.mousePosition.x;
		}

		if (Input.GetMouseButton (0)) {
			// Half a degree per pixel dragged since the last frame.
			Transform Aim = GameObject.FindWithTag ("Ball_Follow").transform;
			Vector3 Angles = Aim.eulerAngles;
			Angles.y += (Input.mousePosition.x - Last_Mouse_X) * 0.5f;
			Aim.eulerAngles = Angles;
			Last_Mouse_X = Input.mousePosition.x;
		}

		if (Input.GetMouseButtonUp (0)) {
			Shoot ();
		}
	}

	void Shoot () {

		UI_Manager UM = GetComponent<UI_Manager> ();
		if (UM.Shots_Left > 0) {
			GameObject Ball = GameObject.FindWithTag ("ball");
			// A fall sends the ball back here.
			Last_Position = Ball.transform.position;
			Ball.GetComponent<Rigidbody> ().AddForce (GameObject.FindWithTag ("Ball_Follow").transform.forward * Shot_Power);
			Required_hits++;
			UM.Shots_Left--;

			// The first shot shows the control has been learnt: the power bar hint stops.
			if (PlayerPrefs.GetInt ("Instructions_Shown", 0) == 0) {
				PlayerPrefs.SetInt ("Instructions_Shown", 1);
				PlayerPrefs.Save ();
				GetComponent<Camera_Animation> ().PowerBar.SetActive (false);
			}

			// The last shot gets 3 s to roll home before the level counts as failed.
			if (UM.Shots_Left == 0) {
				Invoke ("Check_Failed", 3f);
			}
		}
	}

	void Check_Failed () {

		if (!IsCompleted) {
			GetComponent<UI_Manager> ().Open_Panel_Level_Failed ();
		}
	}
}
