using UnityEngine;

/// <summary>
/// Finishing the course marks completion, opens the panel, and blocks further input.
/// </summary>
public class End_Trigger : MonoBehaviour
{
    public GameObject Audio_Applause;

    AudioSource Sound_App;
    void Start ()
    {
        GameObject Prefab = Instantiate(Audio_Applause, Vector3.zero, Quaternion.identity) as GameObject;

        Sound_App = Prefab.GetComponent<AudioSource>();
    }
	void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "ball")
        {
            GameObject CUI = GameObject.FindWithTag("Cam_UI");

            CUI.GetComponent<Input_Control>().IsCompleted = true;

            CUI.GetComponent<UI_Manager>().Open_Panel_Level_Completed();

            CUI.GetComponent<Input_Control>().enabled = false;

            GetComponent<AudioSource>().Play();
            // The applause plays one second after the trigger's own sound, from a separate
            // spawned object. Only the collider is switched off, so the sound plays on.
            Invoke("Play_Applause", 1f);
            GetComponent<Collider>().enabled = false;
        }
    }

    void Play_Applause()
    {
        Sound_App.Play();
    }
}
