/*
 * Listens on Android for impression callbacks for a native ad and raises its
 * NativeAdWillLogImpression event through executeOnMainThread.
 */
using UnityEngine;

namespace AudienceNetwork
{
    internal class NativeAdBridgeImpressionListenerProxy : AndroidJavaProxy
    {
        private NativeAd nativeAd;

        private AndroidJavaObject bridgedNativeAd;

        public NativeAdBridgeImpressionListenerProxy(NativeAd nativeAd, AndroidJavaObject bridgedNativeAd) : base("com.facebook.ads.ImpressionListener")
        {
            this.nativeAd = nativeAd;
            this.bridgedNativeAd = bridgedNativeAd;
        }

        void onLoggingImpression(AndroidJavaObject ad)
        {
            nativeAd.executeOnMainThread(() =>
            {
                // The event is read again at run time, so subscribers added or removed before the
                // queued action runs are the ones that count.
                if (nativeAd.NativeAdWillLogImpression != null)
                {
                    nativeAd.NativeAdWillLogImpression();
                }
            });
        }
    }
}
