/*
 * Turns the game's audio on or off and keeps the choice in PlayerPrefs under Audio_Status (1 on, 0
 * off, default on). Start applies the saved state, and Switch_Audio_Status flips it. Both mute
 * through AudioListener.volume, save right away and swap the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Audio_Manager : MonoBehaviour {

    public bool Audio_Enabled;
    public Image Image_Button;
    public Sprite Audio_ON, Audio_OFF;


	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt("Audio_Status", 1) == 1)
        {
            Audio_Enabled = true;
            AudioListener.volume = 1;
            GetComponent<AudioSource>().Play();
            Image_Button.sprite = Audio_ON;
        }
        else
        {
            Audio_Enabled = false;
            AudioListener.volume = 0;
            Image_Button.sprite = Audio_OFF;
        }
	
	}
	

    //Enable/Disable Audio
    public void Switch_Audio_Status()
    {
        if (Audio_Enabled)
        {
            Audio_Enabled = false;
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("Audio_Status", 0);
            PlayerPrefs.Save();
            Image_Button.sprite = Audio_OFF;
        }
        else
        {
            Audio_Enabled = true;
            AudioListener.volume = 1;
            // If audio started off, the source never played, so it is started here; a source that
            // is already playing is left as it is.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }

            PlayerPrefs.SetInt("Audio_Status", 1);
            PlayerPrefs.Save();
            Image_Button.sprite = Audio_ON;
        }
    }

}
