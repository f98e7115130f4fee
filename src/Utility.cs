using UnityEngine;
using UnityEngine.SceneManagement;

/**
 * One instance for the whole game: it survives scene loads and carries flags between scenes.
 **/ 
public class Utility : MonoBehaviour {

    public static Utility instance;
    // Set by the game-over Store button; the main menu reads it and opens the store.
    public bool loadStore;
    // True from the start of a load until the new scene has loaded.
    public bool loading;
    public GameObject selectedObject;

    void Awake() {
        // A copy that comes with a later visit to the scene removes itself.
        if(instance) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int level) {
        loading = false;
    }

    public void SetSelection(GameObject o) {
        selectedObject = o;
    }

    public void LoadLevel(int level) {
        loading = true;
        SceneManager.LoadScene(level);
    }

    public void LoadLevelString(string levelName) {
        loading = true;
        SceneManager.LoadScene(levelName);
    }

    /**
     * levelName is "Level N": N is stored as "Selected_Level", which the level scripts read.
     **/ 
    public void LoadLevelInSelection(string levelName) {
        PlayerPrefs.SetInt("Selected_Level", int.Parse(levelName.Substring("Level ".Length)));
        PlayerPrefs.Save();
        LoadLevelString(levelName);
    }
}
