using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a rewarded video on Start; IsVideoReady tells whether one is loaded.
/// </summary>
public class Ad_Test : MonoBehaviour {

	string Ad_Unit_Id = "YOUR_ADMOB_REWARDED_VIDEO_UNIT_ID";

	public bool IsVideoReady {
		get { return RewardBasedVideoAd.Instance.IsLoaded (); }
	}

	void Start () {
		RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), Ad_Unit_Id);
	}
}
