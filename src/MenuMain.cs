/*
 * Runs the main menu, which switches to another menu by destroying this component and adding a
 * different one to the same GameObject. Start resets time and aims the camera. If the scene that
 * loaded this one set Utility.loadStore or Store_Script.Level_Request, Start clears that flag and
 * switches at once to the store or to level selection. OnGUI toggles between the main buttons and
 * a credits view through showCredit, hiding the shared cross-promotion while the credits show and
 * unhiding it on Back.
 */
using UnityEngine;

public class MenuMain : Menu {    
    private bool showCredit;
    private Texture2D credit;
    private Texture2D creditB;
    private CrossPromoOldGUI crossPromo;
    
    /**
     * Constructor. 
     **/ 
    public MenuMain() {
    }
    
    override public void Start () {
        base.Start();

        // timeScale persists across scene loads, so this puts time back to normal speed whatever
        // the previous scene left.
        Time.timeScale = 1;

        credit = Resources.Load("Credit", typeof(Texture2D)) as Texture2D;
        creditB = Resources.Load("CreditBtn", typeof(Texture2D)) as Texture2D;

         
        crossPromo = CrossPromoOldGUI.instance;
        crossPromo.hide = false;

       
        // Camera target 0 at distance 20 and height 3; with no target yet, SetTarget snaps the
        // camera there.
        Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget(0, 20, 3);

        if(util.loadStore) {
            // Cleared before switching so the flag opens the store only once per request; the
            // game-over Store button is what sets it.
            util.loadStore = false;
            Destroy(this);
            gameObject.AddComponent<MenuSelection>();
        }

        // Set by the store scene's Play button: opens level selection at once.
        if(Store_Script.Level_Request) {
            Store_Script.Level_Request = false;
            Destroy(this);
            gameObject.AddComponent<MenuLevelSelection>();
        }
    }
    
    override public void OnGUI () {
        base.OnGUI();
        
        if(!showCredit) {
            GUI.DrawTexture(new Rect(relWidth*2+30, 10, relWidth*6, relWidth*1.49f), logo);
            
            GUI.skin.label.normal.textColor = Color.black;

            float x = relWidth;
            float y =  relHeight*8.7f;

            //More games
            Rect r = new Rect(Screen.width/2-(buttonWidth/2), Screen.height-buttonHeight-10, buttonWidth*1.5f, buttonHeight);
            MoreGamesButton(r);

            // Store
            r = new Rect( Screen.width - buttonWidth - 10, Screen.height-buttonHeight-10, buttonWidth, buttonHeight);
            GUI.DrawTexture (r, button);
            this.DrawOutline(r, "Store");
            if (GUI.Button (r, "Store")) {
                Destroy(this);
                gameObject.AddComponent<MenuSelection>();
            }

            // Play
            r = new Rect((Screen.width/2)-(buttonWidth/2)+buttonWidth*0.25f, Screen.height-buttonHeight-buttonSpacing-15, buttonWidth, buttonHeight);
            PlayButton(r);
            
            // Quit
            r = new Rect( 10, Screen.height-buttonHeight-10, buttonWidth, buttonHeight);
            QuitButton(r);

            // Credits: opens the credits view below, which hides the cross-promotion until Back.
            r = new Rect(10, 10, buttonWidth, buttonHeight);
            GUI.DrawTexture (r, credit);
            // The empty-text button covers the icon, so the texture acts as the button face.
            if (GUI.Button (r, "")) {
                showCredit = true;
                crossPromo.hide = true;
            }
            DrawFreeGame (new Rect (relWidth * 0.5f, relHeight * 4.5f, relWidth * 2, relWidth*2.05f));
        } else { //SHOWING CREDIT
            Rect r = new Rect(relWidth*2, relHeight*1, relWidth*6, relWidth*4.19f);
            
            
            r = new Rect(relWidth*1.3f, relHeight*2.5f, buttonWidth*5, buttonHeight*4);
            
            // Both label and button font sizes are put back to this saved label size once the
            // credit texts are drawn.
            int tempSize = GUI.skin.label.fontSize;
            
            GUI.DrawTexture(r, creditB);
            
            r = new Rect(relWidth*2, relHeight*2.5f, relWidth*6, relHeight*1);
            DrawOutline(r, "Music by:");
            // White just for this heading, then back to black for later labels.
            GUI.skin.label.normal.textColor = Color.white;
            GUI.Label(r, "Music by:");
            GUI.skin.label.normal.textColor = Color.black;
            
            r = new Rect(relWidth*1.3f, relHeight*4f, buttonWidth*5, buttonHeight);
            DrawOutline(r, "Secrets of the Schoolyard - Kevin MacLeod\nwww.incompetech.com");
            if(GUI.Button(r, "Secrets of the Schoolyard - Kevin MacLeod\nwww.incompetech.com")) {
                Application.OpenURL("http://incompetech.com");
            }
            
            r = new Rect(relWidth*1.3f, relHeight*5.5f, buttonWidth*5, buttonHeight);
            DrawOutline(r, "Licensed under Creative Commons: \nBy Attribution 3.0");
            if(GUI.Button(r, "Licensed under Creative Commons: \nBy Attribution 3.0")) {
                Application.OpenURL("http://creativecommons.org/licenses/by/3.0/");
            }
            
            
            GUI.skin.label.fontSize = tempSize;
            GUI.skin.button.fontSize = tempSize;
            
            
            r = new Rect(relWidth*4, relHeight*8, buttonWidth, buttonHeight); 
            GUI.DrawTexture (r, button);
            DrawOutline(r, "Back");
            if(GUI.Button(r, "Back")) {
                // Returns to the main buttons and shows the cross-promotion again.
                showCredit = false;
                crossPromo.hide = false;
            }
        }
    }
}
