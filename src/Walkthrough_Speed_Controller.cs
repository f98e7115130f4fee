/*
 * Cycles the SplineAnimator speed among normal, double and half, with a matching button sprite.
 * Awake sets the base speed from the saved level. 0.5 s after Start, Get_Speed captures that speed
 * as Current_Speed and applies normal.
 */
using UnityEngine;
using UnityEngine.UI;

public class Walkthrough_Speed_Controller : MonoBehaviour {

	public Image Button_Speed ;
	public Sprite Speed_Normal , Speed_Double , Speed_Half;
	int Speed_Type;
	float Current_Speed,New_Speed;
	void Awake(){
		float slvl = PlayerPrefs.GetInt ("Selected_Level", 1);
		// Higher levels move slower: level 1 gives 0.15 − 0.0016 = 0.1484, and level 25 gives
		// 0.11.
		Current_Speed=GetComponent<SplineAnimator>().speed = 0.15f - slvl*0.0016f;
	}

	void Start () {

		Speed_Type = 0;

		Invoke ("Get_Speed", 0.5f);
	}

	void Get_Speed(){
	
		Current_Speed = GetComponent<SplineAnimator>().speed;
		Apply_Next_Speed ();
	}

	/// <summary>
	/// Speed_Type holds the mode last applied, cycling 1 normal → 2 double → 0 half → 1 normal; all
	/// three scale the same Current_Speed.
	/// </summary>
	public void Apply_Next_Speed(){
	
		if (Speed_Type == 1) {
			Speed_Type = 2;
			Apply_Speed_Double ();
		} else if (Speed_Type == 2) {
			Speed_Type = 0;
			Apply_Speed_Half ();
		} else {
			Speed_Type = 1;
			Apply_Speed_Normal ();
		}
	}

	void Apply_Speed_Normal(){
	
		New_Speed = Current_Speed ;
		Button_Speed.sprite = Speed_Normal;
		GetComponent<SplineAnimator> ().speed = New_Speed;
	}

	void Apply_Speed_Half(){
	
		New_Speed = Current_Speed * 0.5f;
		Button_Speed.sprite = Speed_Half;
		GetComponent<SplineAnimator> ().speed = New_Speed;
	}

	void Apply_Speed_Double(){
	
		New_Speed = Current_Speed * 2f;
		Button_Speed.sprite = Speed_Double;
		GetComponent<SplineAnimator> ().speed = New_Speed;
	}
}
