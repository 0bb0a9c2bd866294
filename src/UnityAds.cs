/*
 * Initializes Unity Ads with the set game id and test flag at Start; showAds shows an ad only once
 * one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

    public string gameId;
    public bool isTesting;

    void Start() {
        Advertisement.Initialize(gameId, isTesting);
    }

    public void showAds() {
        if (Advertisement.isReady()) {           
            Advertisement.Show();
        }
    }
}
