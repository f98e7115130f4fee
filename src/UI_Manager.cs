/*
 * Runs the in-game menus for one level. Start hides every panel, sets timeScale to 1 and reads the
 * selected level and saved credits; 0.2 s later it reads the credit rewards and shot limit. Pause
 * freezes time with timeScale 0 and Resume restores it, while scene-changing buttons set timeScale
 * to 1 and load through Loading_Manager. Completing a level records progress, adds that level's
 * credits and shows the result panel. Both result panels stop replay recording one second after
 * opening.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour {

	public GameObject Panel_Pause , Panel_In_Game_UI , Panel_Level_Failed , Panel_Level_Completed,Panel_Gizmos ,Loading_Screen;
	public Text T_Level_Failed , T_Level_Completed;
	/// <summary>
	/// Level_Credits is Full_Credits on a level's first completion and Half_Credits on later ones.
	/// </summary>
	int Full_Credits,Half_Credits,Level_Credits;
	public Text T_Total_Credits , T_Level_Credits;
	int Total_Credits;
	public Camera_Rotation CR;
	public Transform Cam_Parent ;
	int Max_Shots;
	public Text T_Shots_Left;
	[HideInInspector]
	public  int Shots_Left;
	public Level_Details LD;
	public int Selected_Level;
	public GoogleAnalyticsV4 googleAnalytics;
	public Extra_Tracking ET;
	public GameObject Button_Next;
	void Start () {
		ET = GetComponent<Extra_Tracking> ();
		Selected_Level = PlayerPrefs.GetInt ("Selected_Level", 1);
		// Until Load_Level_Details runs 0.2 s later, Level_Credits stays 0.
		Invoke ("Load_Level_Details", 0.2f);
		Panel_In_Game_UI.SetActive (false);
		Panel_Level_Failed.SetActive (false);
		Panel_Level_Completed.SetActive (false);
		Panel_Pause.SetActive (false);
		Loading_Screen.SetActive (false);
		Panel_Gizmos.SetActive (false);

		// Makes time run even if timeScale was 0 on entry.
		Time.timeScale = 1;
	
		Total_Credits = PlayerPrefs.GetInt ("Credits", 0);

		// Level 25 is the last level here: it has no next button and gets its own completion text.
		if (Selected_Level == 25) {

			Button_Next.SetActive (false);
		}

	}

	void Load_Level_Details(){
	
		Full_Credits = LD.Full_Credits;
		Half_Credits = LD.Half_Credits;

		// Levels_Played holds the highest completed level. With Levels_Played 4, level 5 is a
		// first attempt and earns full credits, while level 3 earns half.
		if (PlayerPrefs.GetInt ("Levels_Played",0) < Selected_Level) {
			print ("First Attempt");
			Level_Credits = Full_Credits;
		} else {
			print ("Not First Attempt");
			Level_Credits = Half_Credits;
		}

	// levelHits is 0-based, so level 1 reads index 0.
	Max_Shots = Camera.main.GetComponent<Level_Max_Hits> ().levelHits [Selected_Level - 1];
		Shots_Left = Max_Shots;
	
	}

void Enable_Gizmos(){
		
	Panel_Gizmos.SetActive (true);
}
	

void Update(){
		

	// Space completes the level only while it is in play; the panel it opens hides the in-game UI.
	if (Input.GetKeyUp(KeyCode.Space) && Panel_In_Game_UI.activeSelf) {
		Open_Panel_Level_Completed();
	}
		

		// Rewritten every frame, so any change to Shots_Left appears without an explicit refresh.
		T_Shots_Left.text = "Shots Remaining : " + Shots_Left.ToString ();
}

	public void On_Click_Pause(){

	Panel_Gizmos.SetActive (false);
		// timeScale 0 halts time-scaled motion and physics while the pause panel is open.
		Time.timeScale = 0;
		Panel_Pause.SetActive (true);
		Panel_In_Game_UI.SetActive (false);


		googleAnalytics.LogEvent( new EventHitBuilder()
			.SetEventCategory("Button Hit")
				.SetEventAction("Pause")
			);

	}

	public void On_Click_Resume(){


	Panel_Gizmos.SetActive (true);
	Time.timeScale = 1;
	Panel_Pause.SetActive (false);
	Panel_In_Game_UI.SetActive (true);
	}

	public void On_Click_Restart(){

	Panel_Gizmos.SetActive (false);
		Time.timeScale = 1;
	// Reloads the current scene index.
	FindObjectOfType<Loading_Manager>().Load_Level (Application.loadedLevel,1.0f,true);
	}

	public void On_Click_Main_Menu(){
	
	Panel_Gizmos.SetActive (false);
		Time.timeScale = 1;
	FindObjectOfType<Loading_Manager>().Load_Level (1,0.1f ,false);
	}

	public void On_Click_Next_Level(){

		// Saves the next level, then reloads this scene, whose Start reads Selected_Level again.
		PlayerPrefs.SetInt ("Selected_Level", Selected_Level + 1);
		PlayerPrefs.Save ();
		On_Click_Restart();
	}
	
	public void On_Click_More_Games(){
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=RenleRio");
		googleAnalytics.LogEvent( new EventHitBuilder ()
		                         .SetEventCategory ("Button Hit")
		                         .SetEventAction ("More Games"));
	}


	public void On_Click_Store(){

		Panel_Gizmos.SetActive (false);
		Time.timeScale = 1;
		// The store is scene index 2; the main menu is scene index 1.
		FindObjectOfType<Loading_Manager>().Load_Level (2,0.1f , false);
	}

	public void Open_Panel_Level_Failed(){

		googleAnalytics.LogEvent( new EventHitBuilder ()
		                         .SetEventCategory ("Level Result")
		                         .SetEventAction ("Level " + Selected_Level + " Fail"));
	Panel_Gizmos.SetActive (false);
		Panel_Level_Failed.SetActive (true);
		Panel_In_Game_UI.SetActive (false);


		T_Level_Failed.text = "Level " + Selected_Level.ToString() + " Failed";
			
			Invoke("Stop_Replay",1.0f);

	}
	public void Open_Panel_Level_Completed(){

	print("Level "+Selected_Level+" : "+GameObject.FindWithTag ("Cam_UI").GetComponent<Input_Control> ().Required_hits);
		ET.OnCompleting();
		googleAnalytics.LogEvent( new EventHitBuilder ()
		                         .SetEventCategory ("Level Result")
		                         .SetEventAction ("Level " + Selected_Level + " Complete"));
	Panel_Gizmos.SetActive (false);
		// Levels_Played only grows, so replaying an earlier level keeps the higher value.
		if (PlayerPrefs.GetInt ("Levels_Played", 0) < Selected_Level) {
			PlayerPrefs.SetInt ("Levels_Played", Selected_Level);		
			PlayerPrefs.Save ();
		}

		// Credits are added on every completion, at full or half rate.
		Total_Credits += Level_Credits;
		PlayerPrefs.SetInt ("Credits", Total_Credits);
		PlayerPrefs.Save ();

		if (Selected_Level==25) {
			T_Level_Completed.text = "Congratulations!! \n You have completed all levels..";			
		} else {
			T_Level_Completed.text = "Level " + Selected_Level + " Completed";

		}
		T_Level_Credits.text = "Level Credits +" + Level_Credits.ToString ();
		T_Total_Credits.text = "Total Credits : " + Total_Credits.ToString ();

		Panel_Level_Completed.SetActive (true);
		Panel_In_Game_UI.SetActive (false);
			Invoke("Stop_Replay",1.0f);
	}

	void Stop_Replay(){
	
		Camera.main.GetComponent<Replay_System> ().Stop_Recording_Replay ();
	}

	void Enable_Camera_Rotation(){
	
		GameObject.FindWithTag ("Ball_Follow").GetComponent<Camera_Rotation> ().enabled = true;
	}

}
