/*
 * Shows a paged grid of level buttons, with locked levels drawn greyed and disabled. The page
 * index iL starts at 0 in Start and changes only through Switch, which wraps at either end. On
 * every pass, OnGUI derives the title range, the loop bounds and each button's unlock state from
 * iL and the saved progress. Store and Main Menu replace this component with another menu on the
 * same GameObject.
 */
using UnityEngine;

public class MenuLevelSelection : Menu {    

    public Texture2D lockedLevel;
    public Texture2D level;
    public Texture2D leftButton;
    public Texture2D rightButton;
    public int levelsPerPage = 10;
    private int levels = 25;

    public int iL;
    
    /**
     * Constructor. 
     **/ 
    public MenuLevelSelection() {
    }
    
    override public void Start () {
        base.Start();
        
        lockedLevel = Resources.Load("LockedLevel", typeof(Texture2D)) as Texture2D;
        level = Resources.Load("Level", typeof(Texture2D)) as Texture2D;
        leftButton = Resources.Load("LeftButton", typeof(Texture2D)) as Texture2D;
        rightButton = Resources.Load("RightButton", typeof(Texture2D)) as Texture2D;
        
        CrossPromoOldGUI.instance.hide = true;
        iL = 0;
    }
    
    override public void OnGUI () {
        base.OnGUI();    
        
        GUI.skin.label.fontSize = (int)(0.045f * Screen.width);
        
        int x = (int)(relWidth*2.85f);
        int y = (int)relHeight*1;
        // Levels_Played is the last level cleared, so one more is unlocked; with nothing saved,
        // GetInt gives 0 and only level 1 is open.
        int cL = PlayerPrefs.GetInt("Levels_Played")+1;
        
        // With 10 per page and 25 levels, page 0 reads 1 - 10. Page 2 reads 21 - 25, because 20+10
        // is not below 25.
        if(iL*levelsPerPage+levelsPerPage < levels) {
            OutlinedText(new Rect((int)(relWidth*3), ((int)(relHeight*0.05f)), (int)(relWidth*4), (int)(relHeight*0.75f)), "Levels "+(iL*levelsPerPage+1)+" - "+(iL*levelsPerPage+levelsPerPage));
        } else {
            OutlinedText(new Rect((int)(relWidth*3), ((int)(relHeight*0.05f)), (int)(relWidth*4), (int)(relHeight*0.75f)), "Levels "+(iL*levelsPerPage+1)+" - "+levels);
        }
        
        Rect r = new Rect(x, y, relWidth, relWidth);
        GUI.skin.button.fontSize = (int)(0.045f * Screen.width);
        
        // Exclusive end of this page: page 1 gives 21, so levels 11-20 show; page 2 would reach
        // 31, so it is capped at 26 for levels 21-25.
        int leL = iL*levelsPerPage+1+levelsPerPage > levels ? (levels+1) : iL*levelsPerPage+1+levelsPerPage;
        for(int i = iL*levelsPerPage+1; i < leL ; i++) {
            if(i == 1 || cL>=i) {
                GUI.DrawTexture(r, level);
                this.DrawOutline(r, ""+i);
                if(GUI.Button (r, ""+i)) {
                    Utility.instance.LoadLevelInSelection("Level "+i);
                }
            } else {
                GUI.DrawTexture(r, lockedLevel);
                // Disabling the GUI makes the locked button draw greyed and ignore clicks; it is
                // re-enabled right after so later controls stay live.
                GUI.enabled = false;
                this.DrawOutline(r, ""+i);
                if(GUI.Button (r, ""+i)) {
                }
                GUI.enabled = true;
            }
            r.x+= (int)(relWidth*1.1f);
            // Steps of 1.1 relWidth from 2.85 fit about four buttons per row, then x passes 7
            // relWidth and wraps to the next row, two relHeight lower.
            if(r.x >= relWidth*7) {
                r.x = (int)(relWidth*2.85f);
                r.y+= relHeight*2;
            }
        }
        
        GUI.skin.button.fontSize = (int)(fontSize*Screen.width);
        GUI.skin.label.fontSize = (int)(fontSize*Screen.width);
        
        r = new Rect((int)(relWidth*1), relHeight*3.5f, relWidth, relWidth);
        if(levels > levelsPerPage) {
            if(GUI.Button (r, leftButton)) {
                Switch(-1);
            }
            r.x = relWidth*8;
            if(GUI.Button (r, rightButton)) {
                Switch(1);
            }
        }   
        
        
        r.x = relWidth*3;
        r.y = relHeight * 7.3f;
        r.width = buttonWidth;
        r.height = buttonHeight;
        
        
        //Store
        r = new Rect (Screen.width - buttonWidth - 10, Screen.height - buttonHeight - 10, buttonWidth, buttonHeight);
        GUI.DrawTexture (r, button);
        this.DrawOutline(r, "Store");
        if (GUI.Button (r, "Store")) {
            // Unity defers Destroy to the end of the frame, so the rest of this pass still runs
            // before the new menu takes over.
            Destroy(this);
            gameObject.AddComponent<MenuSelection>();
        }

        r.x += relWidth*2;
        //menu
        r = new Rect(10, Screen.height - buttonHeight - 10, buttonWidth*1.4f, buttonHeight);
        GUI.DrawTexture (r, button);
        this.DrawOutline(r, "Main Menu");
        if (GUI.Button (r, "Main Menu")) {
            Destroy(this);
            gameObject.AddComponent<MenuMain>();
        }
    }

    void Switch(int i) {
        iL+=i;
        
        if(iL < 0) {
            // Wraps both ways over ceil(25/10) = 3 pages: back from page 0 goes to page 2, and
            // forward from page 2 goes to page 0.
            iL = Mathf.CeilToInt((float)levels/levelsPerPage)-1;
        } else if (iL >= Mathf.CeilToInt((float)levels/levelsPerPage)) {
            iL = 0;
        }
    }
}
