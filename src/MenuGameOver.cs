/*
 * Draws the game-over screen on each GUI pass: an outlined yellow title, then a column of buttons
 * up from the bottom-right corner (more games, store, retry), a main menu button at the bottom
 * left and a free-game panel. The store button sets a flag on Utility and then loads the main menu
 * scene. MenuMain reads and clears that flag on start, so the store opens straight away.
 */
using UnityEngine;

/**
 * Game over menu.
 **/ 
public class MenuGameOver : Menu {    
    
    /**
     * Constructor. 
     **/ 
    public MenuGameOver() {
    }
    
    override public void OnGUI () {
        base.OnGUI();
        // Sizes scale with screen width; at 800 pixels wide, buttons get 32 and labels 56.
        GUI.skin.button.fontSize = (int)(0.04f * Screen.width);
        GUI.skin.label.fontSize = (int)(0.07f * Screen.width);
        
        float x = relWidth * 2;
        float y = relHeight * 1.0f;
        Rect r = new Rect(x, y, relWidth*6, relHeight*1.5f);

        DrawOutline(r, "Game Over!");
        gS.label.normal.textColor = Color.yellow;
        GUI.Label (r, "Game Over!");
        // Set back to black at once, so only the title draws yellow.
        gS.label.normal.textColor = Color.black;

        GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
        GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
        r.x = relWidth*3;
        r.y = relHeight * 3;
        r.width = buttonWidth;
        r.height = buttonHeight;
        
        
        //Store
        r = new Rect (Screen.width - buttonWidth - 10, Screen.height - buttonHeight - 10 - buttonSpacing, buttonWidth, buttonHeight);
        GUI.DrawTexture (r, button);
        this.DrawOutline(r, "Store");
        if (GUI.Button (r, "Store")) {
            Utility.instance.loadStore = true;
            Utility.instance.LoadLevelString("MainMenu");
        }
        
        r.x = relWidth*5;
        //retry
        r.x = relWidth*4;
        r.y = relHeight*3;
        r.width = buttonWidth;
        r.height = buttonHeight;
        r = new Rect (Screen.width - buttonWidth - 10, Screen.height - buttonHeight - 10 - buttonSpacing*2, buttonWidth, buttonHeight);
        RetryButton(r);
        r.x = relWidth*4;
        r.y+=buttonSpacing*2;
        //menu
        r = new Rect (10, Screen.height - buttonHeight - 10, buttonWidth*1.4f, buttonHeight);
        MainMenuButton(r);

        //More games
        r = new Rect( 10, 10, buttonWidth, buttonHeight);

        r = new Rect (Screen.width - buttonWidth*1.4f - 10, Screen.height - buttonHeight - 10, buttonWidth*1.4f, buttonHeight);
        MoreGamesButton(r);

        DrawFreeGame (new Rect (relWidth * 6.5f, relHeight * 3, relWidth * 2, relWidth*2.05f));
    }
}
