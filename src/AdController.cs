using UnityEngine;

/// <summary>
/// Shows the ad network's interstitial once every dispCnt rounds, when the "PlayCount" that
/// UIController cycles 1..dispCnt has reached dispCnt.
/// </summary>
public class AdController : MonoBehaviour {
	public int dispCnt = 3;

	public void ShowInterstitial() {
		if (PlayerPrefs.GetInt("PlayCount", 0) == dispCnt) {
			AdNetwork.ShowInterstitial();
		}
	}
}
