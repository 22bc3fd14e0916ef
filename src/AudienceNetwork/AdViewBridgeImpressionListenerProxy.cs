/*
 * Listens on Android for impression callbacks for a banner view and raises the view's
 * AdViewWillLogImpression event on the main thread.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal class AdViewBridgeImpressionListenerProxy : AndroidJavaProxy
    {
        private AdView adView;

        private AndroidJavaObject bridgedAdView;

        public AdViewBridgeImpressionListenerProxy(AdView adView, AndroidJavaObject bridgedAdView) : base("com.facebook.ads.ImpressionListener")
        {
            this.adView = adView;
            this.bridgedAdView = bridgedAdView;
        }

        void onLoggingImpression(AndroidJavaObject ad)
        {
            // The null check runs inside the queued action, so a handler removed before the action
            // runs is skipped.
            adView.executeOnMainThread(() =>
            {
                if (adView.AdViewWillLogImpression != null)
                {
                    adView.AdViewWillLogImpression();
                }
            });
        }
    }
}
