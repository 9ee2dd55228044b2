/*
 * Initializes ads with the inspector game id where supported, then polls every half second until
 * ads are initialized and ready; ShowDefaultAds plays one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Propaganda: MonoBehaviour {
	public string gameId;
	public bool enableTestMode = true;

    private IEnumerator Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, enableTestMode);
        }
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

	public void ShowDefaultAds() {
		Advertisement.Show ();
	}
}
