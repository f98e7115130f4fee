/*
 * Adds or removes menu components on this GameObject; each menu's OnGUI starts running as soon as
 * it is added.
 */
using UnityEngine;

/**
 * Handle the currently active menus.
 **/ 
public class MenuHandler : MonoBehaviour  {
    
    /**
     * Constructor. 
     **/ 
    public MenuHandler()  {        
    }
    
    /************
     * CLEARED
     ***********/
    public void AddMenuCleared() {
        gameObject.AddComponent<MenuCleared>();
    }
    
    /************
     * GAME OVER
     ***********/
    public void AddMenuGameOver() {
        gameObject.AddComponent<MenuGameOver>();
    }  
    
    /********
     * INGAME
     *******/
    public void AddMenuIngame() {
        gameObject.AddComponent<MenuIngame>();
    }
    
    /// <summary>
    /// Removes the in-game menu only if it is present, so calling this twice, or before
    /// AddMenuIngame, does nothing.
    /// </summary>
    public void RemoveMenuIngame(){
        MenuIngame c = gameObject.GetComponent<MenuIngame>();        
        if(c!=null) {
            Destroy(c);
        }
    }
}
