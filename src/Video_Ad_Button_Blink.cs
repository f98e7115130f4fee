/*
 * Pulses an ad button while a video is ready. Change_Target reschedules itself every Interval
 * seconds, toggling Target_Scale between one and Max_Scale, and Update eases the button's scale
 * toward that target. The button is hidden whenever Should_Show is off or AT reports no ready
 * video.
 */
using UnityEngine;

public class Video_Ad_Button_Blink : MonoBehaviour {

	public Ad_Test AT ;
	public bool Should_Show;
	public Transform Button_Ad;
	public float Max_Scale , Interval , Speed;
	Vector3 Target_Scale;

	void Start () {
		
		Button_Ad.gameObject.SetActive (false);
		Invoke ("Change_Target", Interval);
		Should_Show = true;
		Target_Scale = Vector3.one;
		
	}
	
	void Change_Target () {
		if (Target_Scale == Vector3.one) {
			
			Target_Scale = Vector3.one * Max_Scale;
		}
		else {
			
			Target_Scale = Vector3.one;
		}
		
		Invoke ("Change_Target", Interval);

    }

    public void Disable_Me()
    {
        Should_Show = false;
    }

    public void Enable_Me()
    {
        Should_Show = true;
    }

	void Update () {


		if (Should_Show) {
	
				
				if (AT.IsVideoReady) {
					Button_Ad.gameObject.SetActive (true);
					
				
					// Eases by Speed times deltaTime; with Speed 5 at 0.02 s the scale covers 10%
					// of the gap per frame.
					Button_Ad.localScale = Vector3.Lerp (Button_Ad.localScale, Target_Scale, Speed * Time.deltaTime);
				
				
			} else {
			
				Button_Ad.gameObject.SetActive (false);
			}
		} else {

			Button_Ad.gameObject.SetActive (false);

		}

	}
}
