/*
 * Draws a sound toggle in the top-right corner and handles the Escape key, which on Android is the
 * Back button. Escape quits from scene 0 and returns to scene 0 from any other scene.
 */
using UnityEngine;

public class MuteButton : Menu {
    public bool amazonAppStore;
    private bool sound;
    public Texture2D buttonMute;
    public Texture2D buttonUnmute;
    private Texture2D tex;
    
    public MuteButton() {
    }

    override public void Start () {
        base.Start();
        buttonMute = Resources.Load("Sound", typeof(Texture2D)) as Texture2D;
        buttonUnmute = Resources.Load("NoSound", typeof(Texture2D)) as Texture2D;   
        tex = buttonMute;
        
        // Keeps the screen from dimming or locking while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    
    private void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)){
            if(Application.loadedLevel == 0) {
                Application.Quit();
            } else {
                Application.LoadLevel(0);
            }
        }
    }
    
    public override void OnGUI () {
        base.OnGUI();
        
        //Sound settings
        if(!util.loading) {
            GUI.DrawTexture(new Rect(Screen.width-buttonHeight*1.4f-5, 10, buttonHeight*1.4f, buttonHeight*1.4f), tex);
            // Fully transparent, so the button is invisible and only the icon under it shows.
            GUI.color = new Color(1,1,1,0);
            if (GUI.Button (new Rect(Screen.width-buttonHeight*1.4f-5, 10, buttonHeight*1.4f, buttonHeight*1.4f),"")) {            
                // A true sound means muted: the first click sets the volume to 0 and shows the
                // unmute icon, and the next click puts the volume back to 0.4.
                sound = !sound;
                
                if (sound) {
                    GetComponent<AudioSource>().volume = 0;
                    tex = buttonUnmute;
                } else {
                    GetComponent<AudioSource>().volume = 0.4f;
                    tex = buttonMute;
                }
            } 
        }
    }
}
