/*
 * Listens on Android for impression callbacks for an interstitial and raises its
 * InterstitialAdWillLogImpression event on the main thread.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal class InterstitialAdBridgeImpressionListenerProxy : AndroidJavaProxy
    {
        private InterstitialAd interstitialAd;

        private AndroidJavaObject bridgedInterstitialAd;

        /// <summary>
        /// The base constructor names the Java interface this proxy implements, so
        /// onLoggingImpression must keep that interface's method name and signature or it will not
        /// be called.
        /// </summary>
        public InterstitialAdBridgeImpressionListenerProxy(InterstitialAd interstitialAd, AndroidJavaObject bridgedInterstitialAd) : base("com.facebook.ads.ImpressionListener")
        {
            this.interstitialAd = interstitialAd;
            this.bridgedInterstitialAd = bridgedInterstitialAd;
        }

        void onLoggingImpression(AndroidJavaObject ad)
        {
            interstitialAd.executeOnMainThread(() =>
            {
                if (interstitialAd.InterstitialAdWillLogImpression != null)
                {
                    interstitialAd.InterstitialAdWillLogImpression();
                }
            });
        }
    }
}
