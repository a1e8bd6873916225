// Stand-in for the Audience Network ad service: no ads are fetched; LoadAd answers at once that the
// banner has loaded, and Show and Dispose print what they do.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    public class AdView
    {
        readonly string placementId;
        public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public Action<string> AdViewDidFailWithError;

        public AdView(string placementId, AdSize size) => this.placementId = placementId;

        public void Register(GameObject gameObject) { }
        public void LoadAd() => AdViewDidLoad?.Invoke();
        public void Show(double y) => Debug.Log("ad: banner " + placementId + " shown at y " + y);
        public void Dispose() => Debug.Log("ad: banner " + placementId + " disposed");
    }
}

namespace AudienceNetwork.Utility
{
    public static class AdUtility
    {
        public static double height() => Screen.height;
    }
}
