using UnityEngine;

/**
 * Level cleared menu.
 **/ 
public class MenuCleared : Menu {    
    
    /**
     * Constructor. 
     **/ 
    public MenuCleared() {
    }
    
    override public void OnGUI () {
        base.OnGUI();
        GUI.skin.button.fontSize = (int)(0.04f * Screen.width);
        GUI.skin.label.fontSize = (int)(0.07f * Screen.width);
        
        Rect r = new Rect(relWidth*2, relHeight*1.0f, relWidth*6, relHeight*1.5f);

        // Outline first, yellow title on top, then back to black for later labels.
        DrawOutline(r, "Level Cleared!");
        gS.label.normal.textColor = Color.yellow;
        GUI.Label (r, "Level Cleared!");
        gS.label.normal.textColor = Color.black;

        GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
        GUI.skin.button.fontSize = (int)(fontSize * Screen.width);

        //Next
        r = new Rect (Screen.width - buttonWidth - 10, Screen.height - buttonHeight - 10 - buttonSpacing, buttonWidth, buttonHeight);
        if (TexturedButton (r, "Next")) {
            // Every level scene shows the track of "Selected_Level", so Next goes one track on.
            util.LoadLevelInSelection("Level " + (PlayerPrefs.GetInt("Selected_Level", 1) + 1));
        }

        //retry
        r = new Rect (Screen.width - buttonWidth - 10, Screen.height - buttonHeight - 10 - buttonSpacing*2, buttonWidth, buttonHeight);
        RetryButton(r);

        //menu
        r = new Rect (10, Screen.height - buttonHeight - 10, buttonWidth*1.4f, buttonHeight);
        MainMenuButton(r);
    }
}
