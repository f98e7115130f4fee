/*
 * Runs the ball skin store on top of the Selector singleton. The arrows page through its objects;
 * a locked object offers an Unlock button priced in credits, and an unlocked one can be made the
 * active choice. Start reads the credit balance from PlayerPrefs once and keeps a local copy,
 * which is lowered and written back on each purchase. Main Menu and Play replace this component
 * with MenuMain or MenuLevelSelection.
 */
using UnityEngine;

public class MenuSelection : Menu {    

    private Texture2D leftButton;
    private Texture2D rightButton;

    private Selector selector;

    private CrossPromoOldGUI crossPromo;

    private int credits;
    
    /**
     * Constructor. 
     **/ 
    public MenuSelection() {
    }
    
    override public void Start () {
        base.Start();

        Time.timeScale = 1;

        leftButton = Resources.Load("LeftButton", typeof(Texture2D)) as Texture2D;
        rightButton = Resources.Load("RightButton", typeof(Texture2D)) as Texture2D;
        
        crossPromo = CrossPromoOldGUI.instance;
        crossPromo.hide = true;

        // GetInt gives 0 when nothing is saved yet.
        credits = PlayerPrefs.GetInt("Credits");

        selector = Selector.instance;

       
        // Camera target 1, close in at distance 1 and height 0.5.
        Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget(1, 1, 0.5f);
    }
    
    override public void OnGUI () {
        base.OnGUI();
        
        Selection();
    }

    void Selection() {
        Rect r = new Rect(relWidth*1, relHeight*0.25f, relWidth*4, relHeight*1);

        r.x = relWidth*3;
        OutlinedText(r, "Ball Skin Store");
        r.y+= r.height*1.25f;
        OutlinedText(r, "Credits: "+credits);

        r.x = relWidth*4;
        r.y = relHeight*7;
        r.width = buttonWidth;
        r.height = buttonHeight;
        OutlinedText(r, ""+selector.CurrentSelectionName());
        if(selector.IsCurrentSelectionLocked()) {
            r.y = relHeight*8;
            string t = selector.CurrentSelectionCost()+"";
            // Too few credits greys out the Unlock button: 100 credits against a cost of 150
            // disables it, while with 200 the purchase leaves 50.
            if(credits<selector.CurrentSelectionCost()) {
                GUI.enabled =false;
            } 
            r.x = relWidth*4;
            GUI.DrawTexture(r, button);
            OutlinedText(r, "Unlock: "+t);
            if(GUI.Button(r, "")) {
                selector.CurrentSelectionUnlock();
                credits-=selector.CurrentSelectionCost();
                // Saved straight away, so the new balance survives a scene change.
                PlayerPrefs.SetInt("Credits", credits);
            }  
            GUI.enabled =true;
        } else {
            r.x = relWidth*4;
            r.y = relHeight*8;
            GUI.DrawTexture(r, button);

            string t;
            // setObject is the index last confirmed through SetSelection, so the skin on show
            // reads Selected and its button is disabled.
            if(selector.setObject == selector.currentSelection) {
                t = "Selected";
                GUI.enabled = false;
            } else {
                t = "Select";
            }
            DrawOutline(r, t);
            if(GUI.Button(r, t)) {
                selector.SetSelection();
            }  
            GUI.enabled =true;
        }

        r = new Rect(relWidth*1, relHeight*5, relWidth*0.75f, relWidth*0.75f);

        GUI.DrawTexture(r, leftButton);
        if(GUI.Button(r, "")) {
            // Selector.Switch wraps past either end of the list.
            selector.Switch(-1);
        }  

        r.x = relWidth*8;
        GUI.DrawTexture(r, rightButton);
        if(GUI.Button(r, "")) {
            selector.Switch(1);
        } 

        r.x = 4;
        r.y = relHeight*8.5f;
        r.width = buttonWidth*1.4f;
        r.height = buttonHeight;
        GUI.DrawTexture(r, button);
        DrawOutline(r, "Main Menu");
        if(GUI.Button(r, "Main Menu")) {
            Destroy(this);
            gameObject.AddComponent<MenuMain>();
        } 

        // Play
        r.x = relWidth*7.9f;
        GUI.DrawTexture (r, button);
        DrawOutline(r, "Play");
        if(GUI.Button (r, "Play")) {
            Destroy(this);
            gameObject.AddComponent<MenuLevelSelection>();
        }
    }
}
