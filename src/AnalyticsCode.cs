/*
 * Logs one screen view to Google Analytics on Start: Manual scenes report the saved selected level
 * (default 1), and Auto scenes report the loaded scene's name.
 */
using UnityEngine;

public class AnalyticsCode : MonoBehaviour {

	public enum Scene_Type{Auto,Manual};
    public Scene_Type SceneType;
    public GoogleAnalyticsV4 googleAnalytics;


	// Use this for initialization
	void Start () {

        if(SceneType == Scene_Type.Manual)
        {
            googleAnalytics.LogScreen("Level " + PlayerPrefs.GetInt("Selected_Level", 1));
        }
        else
        {
            googleAnalytics.LogScreen(Application.loadedLevelName);
            Debug.Log(Application.loadedLevelName);
        }
        
	
	}
	

}
