using System;
using AudienceNetwork;
using AudienceNetwork.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AdScript : MonoBehaviour
{
   private AudienceNetwork.AdView adView;
   public Boolean adLoaded = false;
   public Boolean sceneDone = false;

   void Start() {
   }

    void Awake() {
        // The placement id here is a placeholder and must be replaced before ads can be served.
        adView = new AdView("YOUR_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);

        // Register the ad view for logging and with the Game Object for callbacks.
        adView.Register(gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate () {
            adLoaded = true;
            if (!sceneDone) {
                Debug.Log("Ad view loaded.");
                adView.Show(AdUtility.height());
            }
        });
        adView.AdViewDidFailWithError = (delegate (string error) {
            Debug.Log("Ad view failed to load with error: " + error);
        });
        adView.AdViewWillLogImpression = (delegate () {
            Debug.Log("Ad view logged impression.");
        });
        adView.AdViewDidClick = (delegate () {
            Debug.Log("Ad view clicked.");
        });

        adView.LoadAd();
    }

    void Update() {

    }

    /// <summary>
    /// sceneDone is set before disposing so a late load callback will not show the banner.
    /// </summary>
    void OnDestroy () {
         // Clean up the ad view
         sceneDone = true;
         Debug.Log("onDestroy");
         // Disposed whether or not it finished loading.
         if (adView != null) {
              Debug.Log("foundAdview");
               adView.Dispose();
         }

         Debug.Log ("AdViewTest was destroyed!");
    }
}
