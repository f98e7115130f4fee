/*
 * Runs a spline camera walkthrough before play and then hands the camera to Camera_Animation.
 * Start hides the canvas, disables the animator and delays Enable_Walkthrough by 0.01s. That
 * method parents the camera to this object and starts the spline, but ends the walkthrough at once
 * for levels below 50. Pressing Escape or reaching passedTime 1 also ends it, and ending it
 * destroys the spline object.
 */
using UnityEngine;

public class Check_Cam_Path : MonoBehaviour {

    public SplineAnimator SA;
    public GameObject Cam_UI;
    public GameObject Instantiated_Canvas;

	// Use this for initialization
	void Start () {
        Instantiated_Canvas.SetActive(false);
        SA.enabled = false;
        SA = GetComponent<SplineAnimator>();
        Invoke("Enable_Walkthrough", 0.01f);
	}
	
    public void Enable_Walkthrough()
    {
        Instantiated_Canvas.SetActive(true);

            Camera.main.transform.SetParent(transform);
            Camera.main.transform.localPosition = Vector3.zero;
            Camera.main.transform.localEulerAngles = new Vector3(25, 0, 0);
            SA.enabled = true;
        if (PlayerPrefs.GetInt("Selected_Level", 1) < 50)
        {
            End_Walkthrough();
        }

    }


	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            End_Walkthrough();
        }
        if (SA.passedTime >= 1)
        {
            End_Walkthrough();
        }
	
	}

    public void End_Walkthrough()
    {
        Instantiated_Canvas.SetActive(false);
        enabled = false;
        SA.enabled = false;
        Cam_UI.GetComponent<Camera_Animation>().Start_Animation();
        if (SA.spline)
        {
            Destroy(SA.spline.gameObject);
        }
    }
}
