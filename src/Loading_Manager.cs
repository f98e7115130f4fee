using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene after a delay, optionally behind a black screen with an interstitial ad.
/// </summary>
public class Loading_Manager : MonoBehaviour {

	public GameObject Black_Screen;
	int Scene_To_Load;

	public void Load_Level (int scene, float delay, bool showAd) {

		if (showAd) {
			// Ad hides the black screen again, either at once or when the ad is closed.
			Black_Screen.SetActive (true);
			Ad.ShowInterstitial ();
		}

		Scene_To_Load = scene;
		Invoke ("Load_Now", delay);
	}

	void Load_Now () {
		SceneManager.LoadScene (Scene_To_Load);
	}
}
