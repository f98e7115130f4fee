/*
 * Ball shop screen. Next and previous browse the Balls list, and each shown ball's PlayerPrefs
 * status decides whether the lock, price text, purchase button or select button appear. Selecting
 * an owned ball saves it as Selected_Ball. Selecting an unowned one spends Credits if there are
 * enough, sets its status key and logs an analytics event. Ball keys are 1-based while
 * Current_Ball is a 0-based index into Balls and Prices, so code converts between them with plus
 * or minus one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Store_Script : MonoBehaviour {

	public List<GameObject> Balls ;
	public GameObject Lock ;
	public List<int> Prices;
	public Text T_You_Have , T_Current_Price;
	/// <summary>
	/// Current_Ball is the 0-based index of the shown ball; Selected_Ball is the 1-based number
	/// saved under Selected_Ball.
	/// </summary>
	int Current_Ball , Selected_Ball;
	public int Total_Credits;
	public GameObject Button_Unlock_All , Button_Select;

	public GameObject Loading_Screen;
	/// <summary>
	/// Static, so its value persists across scene loads. Play sets it true and Main Menu sets it
	/// false just before loading scene 1.
	/// </summary>
	public static bool Level_Request = false;

	public bool Do_Rest ;

	public GameObject Button_Purchase_ball;

	public GoogleAnalyticsV4 GAV4;

	public Text T_Price_Track;


	public int price_Track;

	public GameObject Button_Track_Purchase ,Button_Track_Select;



	/// <summary>
	/// Writes a fresh save: only ball 1 owned and selected, zero credits, no purchases and zero
	/// levels played.
	/// </summary>
	void Reset_Data(){
		
		PlayerPrefs.SetInt ("Ball_1_Status", 1);

		for (int j = 2; j <=7; j++) {
			PlayerPrefs.SetInt ("Ball_" + j+"_Status", 0);
			}


		PlayerPrefs.SetInt ("Purchase_No_Ads", 0);
		PlayerPrefs.SetInt ("Selected_Ball", 1);
		PlayerPrefs.SetInt ("Purchase_All_Balls", 0);
		PlayerPrefs.SetInt ("Credits", 0);
		PlayerPrefs.SetInt ("Levels_Played", 0);

		PlayerPrefs.Save ();
	}




	void Start () {

		// The reset can run only in the Windows editor; on any other platform Do_Rest is forced
		// off whatever the inspector says.
		if (Application.platform != RuntimePlatform.WindowsEditor) {
			Do_Rest = false;
		}
		if (Do_Rest) {
			Reset_Data ();
		}

		// Ball 1 is marked owned on every start, so the default selection is always selectable.
		PlayerPrefs.SetInt ("Ball_1_Status", 1);
		PlayerPrefs.Save ();
	
	

		Loading_Screen.SetActive (false);
		Selected_Ball = PlayerPrefs.GetInt ("Selected_Ball", 1);
		// The shop opens on the selected ball; for example, Selected_Ball 3 shows index 2.
		Current_Ball = Selected_Ball - 1;

	
		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1)
		{
			Lock.SetActive (false);
			Button_Unlock_All.SetActive (false);
			T_Current_Price.text = string.Empty;
		}

	
		Total_Credits = PlayerPrefs.GetInt ("Credits",0);

		Show_Ball (Current_Ball);
	

	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame, so a purchase's credit deduction shows at once.
		T_You_Have.text = "You have " + Total_Credits.ToString () + " Credits";
	
	}

	/// <summary>
	/// Writes status 1 for Ball_1 through Ball_7 and hides the purchase controls. Later Show_Ball
	/// calls then find each ball owned through those keys.
	/// </summary>
	public void Unlock_All_Balls(){

		Lock.SetActive (false);
		Button_Unlock_All.SetActive (false);
		Button_Select.SetActive (true);
		Button_Purchase_ball.SetActive (false);
		T_Current_Price.text = string.Empty;
		for (int i = 1; i < 8; i++) {

			PlayerPrefs.SetInt ("Ball_"+i+"_Status", 1);

		}
		PlayerPrefs.Save ();

	}

	public void On_Click_Next(){

		Current_Ball++;
		// Wraps past the last ball back to the first; with 7 balls, index 6 goes to 0.
		if (Current_Ball == Balls.Count) {
		
			Current_Ball = 0;
		}


		Show_Ball (Current_Ball);
	}

	public void On_Click_Previous(){

		Current_Ball--;
		if (Current_Ball < 0) {

			Current_Ball = Balls.Count - 1;
		}	

		Show_Ball (Current_Ball);
	}


	/// <summary>
	/// Activates only the ball at Ball_Num, then picks the controls. If all balls are bought or
	/// this ball's status is 1, it shows "Selected" or the select button. Otherwise it shows the
	/// lock, the price and the purchase button.
	/// </summary>
	void Show_Ball(int Ball_Num){
	


		for (int i = 0; i < Balls.Count; i++) {
		
			if (i == Ball_Num) {
				Balls [i].SetActive (true);
			} else {
				Balls [i].SetActive (false);
			}
		}


		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1) {
			Lock.SetActive (false);


			// Selected_Ball is 1-based, so index 2 matches Selected_Ball 3.
			if(Selected_Ball == Current_Ball+1){

				Button_Purchase_ball.SetActive (false);
				Button_Select.SetActive (false);
				T_Current_Price.text = "Selected";
				
				
			}else{
				
				Button_Purchase_ball.SetActive (false);
				Button_Select.SetActive (true);
				T_Current_Price.text = string.Empty;
				
				
			}


		} else if (PlayerPrefs.GetInt ("Ball_" + (Ball_Num + 1)+"_Status", 0) == 1) {

			Lock.SetActive (false);

			if(Selected_Ball == Current_Ball+1){

				Button_Purchase_ball.SetActive (false);
				Button_Select.SetActive (false);
				T_Current_Price.text = "Selected";
	

			}else{

				Button_Purchase_ball.SetActive (false);
				Button_Select.SetActive (true);
				T_Current_Price.text = string.Empty;
	

			}
			

		} else {
		
			Lock.SetActive (true);
			Button_Select.SetActive (false);
			// Prices is indexed like Balls, by the 0-based Current_Ball.
			T_Current_Price.text = Prices [Current_Ball].ToString() + " Credits to Unlock";
			Button_Purchase_ball.SetActive (true);
		}
	
	}



	/// <summary>
	/// Has three outcomes. An owned ball is selected and saved. An affordable ball is bought with
	/// Prices[Current_Ball] and marked owned, which reveals the select button for a second click.
	/// Otherwise only a message is printed.
	/// </summary>
	public void On_Click_Select(){
		print ("On Click Select");

		if (PlayerPrefs.GetInt ("Ball_" + (Current_Ball + 1)+"_Status", 0) == 1) {

			print ("Ball is purchased");
			
			Lock.SetActive (false);
			
			Selected_Ball = Current_Ball + 1 ;
		
			T_Current_Price.text = "Selected";
			
			PlayerPrefs.SetInt ("Selected_Ball",Selected_Ball);
			PlayerPrefs.Save ();
			
			Button_Select.SetActive (false);

		}else if (Total_Credits >= Prices [Current_Ball]) {
		
			print ("Price is purchasable");
			// Credits are deducted and saved before ownership is written and saved.
			Total_Credits -= Prices [Current_Ball];
			PlayerPrefs.SetInt ("Credits", Total_Credits);
			PlayerPrefs.Save ();

			GAV4.LogEvent( new EventHitBuilder ()
			              .SetEventCategory ("Game Money Purchase")
			              .SetEventAction ("Ball "+ (Current_Ball+1)+" Purchase"));
				
			PlayerPrefs.SetInt ("Ball_" + (Current_Ball + 1)+"_Status", 1);
			PlayerPrefs.Save ();
		
			T_Current_Price.text = string.Empty ;
			Lock.SetActive (false);
			Button_Purchase_ball.SetActive (false);
			Button_Select.SetActive (true);
			
		} else {
		
			print ("Not enough credits");
		}

	}

	public void On_Click_Main_Menu(){
	
		Level_Request = false;
	
		Loading_Screen.SetActive (true);
		// Main Menu and Play load the same scene index 1; only Level_Request tells them apart.
		FindObjectOfType<Loading_Manager> ().Load_Level (1, 0.1f,false);
	}

	public void On_Click_Play(){
	
		Level_Request = true;
		Loading_Screen.SetActive (true);
		FindObjectOfType<Loading_Manager> ().Load_Level (1, 0.1f , false);
	}

	public void On_More_Games_Clicked(){
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=RenleRio");
		GAV4.LogEvent( new EventHitBuilder ()
		              .SetEventCategory ("Button Hit")
		              .SetEventAction ("More Games"));
	}




}
