/*
 * Draws the in-game overlay: a more-games button at the top left, a reload icon that restarts the
 * current scene, and an outlined count of shots left at the top centre, taken from shotsLeft as
 * set through SetShotsLeft.
 */
using UnityEngine;

/**
 * In-game menu.
 **/ 
public class MenuIngame : Menu {    

    private Texture2D reloadTex;
    public int shotsLeft;
    
    /**
     * Constructor. 
     **/ 
    public MenuIngame() {
    }
    
    override public void Start () {
        base.Start();
        
        reloadTex = Resources.Load("Reload", typeof(Texture2D)) as Texture2D;
    }
    
    override public void OnGUI () {
        base.OnGUI();

        //More games
        Rect r = new Rect( 10, 10, buttonWidth*1.5f, buttonHeight);
        MoreGamesButton(r);

        //Reload
        r = new Rect(Screen.width - buttonHeight*1.4f*2 - 10, 10, buttonHeight*1.4f, buttonHeight*1.4f);
        GUI.DrawTexture (r, reloadTex);
        // An empty-text button laid over the icon makes the texture itself clickable.
        if(GUI.Button(r, "")) {
            util.LoadLevel (Application.loadedLevel);            
        }

        //Shots left
        r = new Rect(relWidth*4, 0, relWidth*2, relHeight);
        GUI.skin.label.fontSize = (int)(fontSize*Screen.width);
        OutlinedText(r, "Shots left: "+shotsLeft);
    }
    
    public void SetShotsLeft(int i){
        shotsLeft = i;
    } 
}
