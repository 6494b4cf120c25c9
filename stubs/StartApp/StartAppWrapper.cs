// Stand-in for the StartApp ad SDK's Unity wrapper. It holds one ad, the last loaded; a load fills
// while the device has a network and fails without one. Showing the held ad logs it and uses it
// up: a rewarded video completes through the registered video listener, and a display listener
// hears it displayed and then hidden.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener
        {
            void onReceiveAd();

            void onFailedToReceiveAd();
        }

        public interface AdDisplayListener
        {
            void adDisplayed();

            void adHidden();
        }

        public interface VideoListener
        {
            void onVideoCompleted();
        }

        public enum AdMode
        {
            REWARDED_VIDEO
        }

        private const string FullscreenAd = "fullscreen ad";
        private const string RewardedVideo = "rewarded video";

        private static string heldAd;
        private static VideoListener videoListener;

        public static void init()
        {
            Debug.Log("StartApp: init");
        }

        public static void setVideoListener(VideoListener listener)
        {
            videoListener = listener;
        }

        public static void loadAd()
        {
            Load(FullscreenAd, null);
        }

        public static void loadAd(AdEventListener listener)
        {
            Load(FullscreenAd, listener);
        }

        public static void loadAd(AdMode mode)
        {
            loadAd(mode, null);
        }

        public static void loadAd(AdMode mode, AdEventListener listener)
        {
            Load(mode == AdMode.REWARDED_VIDEO ? RewardedVideo : FullscreenAd, listener);
        }

        public static void showAd()
        {
            Show(null);
        }

        public static void showAd(AdDisplayListener listener)
        {
            Show(listener);
        }

        /// <summary>
        /// Takes the back press by showing the held ad; with none held, it is not taken.
        /// </summary>
        public static bool onBackPressed(string gameObjectName)
        {
            return Show(null);
        }

        private static void Load(string ad, AdEventListener listener)
        {
            bool online = Application.internetReachability != NetworkReachability.NotReachable;
            if (online)
            {
                heldAd = ad;
            }
            if (listener == null)
            {
                return;
            }
            if (online)
            {
                listener.onReceiveAd();
            }
            else
            {
                listener.onFailedToReceiveAd();
            }
        }

        private static bool Show(AdDisplayListener listener)
        {
            if (heldAd == null)
            {
                return false;
            }
            string ad = heldAd;
            heldAd = null;
            Debug.Log("StartApp: showing a " + ad);
            if (listener != null)
            {
                listener.adDisplayed();
            }
            if (ad == RewardedVideo && videoListener != null)
            {
                videoListener.onVideoCompleted();
            }
            if (listener != null)
            {
                listener.adHidden();
            }
            return true;
        }
    }
}
