/*
 * Puts the StartApp wrapper behind IAdManager and tracks four flags: whether a fullscreen ad or a
 * reward video is held, and whether each is loading. A load that starts sets its Loading flag and
 * hands the wrapper a listener. The listener's callbacks set the matching Has flag, clear Loading
 * and pass the result to the caller's AdLoadAction. The display listener turns display events into
 * FullscreenAdAction flags. One video listener, registered in Init, carries the reward callback,
 * and each ShowRewardVideo replaces that callback.
 */
using System;
using StartApp;
using UnityEngine;

namespace AdManagement.StartApp
{
    /// <summary>
    /// Manager must be set before the load completes, because both callbacks write its flags.
    /// </summary>
    public class FullscreenAdListener : StartAppWrapper.AdEventListener
    {
        #region Properties
        public StartAppAdManager Manager
        {
            get;
            set;
        }

        public AdLoadAction AdLoadAction
        {
            get;
            set;
        }
        #endregion



        /// <summary>
        /// The flags are updated before the callback runs, so the callback already sees
        /// HasFullscreenAd as true.
        /// </summary>
        public void onReceiveAd()
        {
            Manager.HasFullscreenAd = true;
            Manager.LoadingFullscreenAd = false;
            Debug.LogFormat("FullscreenAd: onReceiveAd");


            if (AdLoadAction != null)
                AdLoadAction(Manager, true, null);

        
        }

        public void onFailedToReceiveAd()
        {
            Manager.HasFullscreenAd = false;
            Manager.LoadingFullscreenAd = false;
            Debug.LogFormat("FullscreenAd: onFailedToReceiveAd");

            if (AdLoadAction != null)
                AdLoadAction(Manager, false, null);
        }
    }

    /// <summary>
    /// Handles flags the same way as FullscreenAdListener, but for the reward video flags.
    /// </summary>
    public class RewardVideoListener : StartAppWrapper.AdEventListener
    {
        #region Properties
        public StartAppAdManager Manager
        {
            get;
            set;
        }

        public AdLoadAction AdLoadAction
        {
            get;
            set;
        }
        #endregion

        public void onReceiveAd()
        {
            Manager.HasRewardVideo = true;
            Manager.LoadingRewardVideo = false;
            Debug.LogFormat("RewardVideo: onReceiveAd");
            if (AdLoadAction != null)
                AdLoadAction(Manager, true, null);

        }

        public void onFailedToReceiveAd()
        {
            Manager.HasRewardVideo = false;
            Manager.LoadingRewardVideo = false;
            Debug.LogFormat("RewardVideo: onFailedToReceiveAd");
            if (AdLoadAction != null)
                AdLoadAction(Manager, false, null);
        }
    }


    /// <summary>
    /// Maps display events to the action's three flags, in the order displayed, clicked, hidden.
    /// Each event sets exactly one of them to true, and events are ignored when there is no action.
    /// </summary>
    public class FullscreenShowListener : StartAppWrapper.AdDisplayListener
    {
        public FullscreenAdAction action;

        #region Properties
        public StartAppAdManager Manager
        {
            get;
            set;
        }
        #endregion

        public void adHidden()
        {
            if (action == null)
                return;
            action(Manager, false, false, true);
        }

        public void adDisplayed()
        {
            if (action == null)
                return;
            action(Manager, true, false, false);
        }

        public void adClicked()
        {
            if (action == null)
                return;
            action(Manager, false, true, false);
        }
    }

    public class VideoListenerImplementation : StartAppWrapper.VideoListener
    {
        #region Properties
        public StartAppAdManager Manager
        {
            get;
            set;
        }

        public RewardVideoAction RewardVideoAction
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Reports the video as both displayed and awarded. RewardVideoAction is not cleared here,
        /// so it stays set until the next ShowRewardVideo assigns another.
        /// </summary>
        public void onVideoCompleted()
        {
            Debug.LogFormat("Startapp reward video award: {0}:{1}", null != Manager, null != RewardVideoAction);
            if (RewardVideoAction != null)
                RewardVideoAction(Manager, true, true);
        }
    }

    public class StartAppAdManager : IAdManager
    {
        /// <summary>
        /// Created once in Init. ShowRewardVideo writes its RewardVideoAction, so Init must run
        /// before any reward video is shown.
        /// </summary>
        private VideoListenerImplementation videoListener;

        #region Properties
        public bool HasFullscreenAd
        {
            get;
            set;
        }

        public bool HasRewardVideo
        {
            get;
            set;
        }

        /// <summary>
        /// True from the start of a load that has a listener until either listener callback runs;
        /// while it is true, further load requests report failure instead of starting a second
        /// load.
        /// </summary>
        public bool LoadingFullscreenAd
        {
            get;
            set;
        }

        public bool LoadingRewardVideo
        {
            get;
            set;
        }
        #endregion

        public void Init()
        {
            StartAppWrapper.init();
            videoListener = new VideoListenerImplementation() { Manager = this };
            StartAppWrapper.setVideoListener(videoListener);
        }
        /// <summary>
        /// Has three outcomes. A load already running means failure is reported. An ad already held
        /// means success is reported at once. Otherwise a load with a listener starts, and the
        /// listener reports the result later.
        /// </summary>
        public void LoadFullscreenAd(AdLoadAction action = null)
        {
            if (LoadingFullscreenAd)
            {
                if (action != null)
                {
                    action(this, false, new Exception("Yükleme işlemi devam etmekte"));
                }
                return;
            }

            if (HasFullscreenAd)
            {
                // The flags stay as they are here, and the extra load has no listener to update
                // them.
                StartAppWrapper.loadAd();
                if (action != null)
                {
                    action(this, true, null);
                }
                return;
            }
            LoadingFullscreenAd = true;

            StartAppWrapper.loadAd(new FullscreenAdListener() { Manager = this, AdLoadAction = action });
        }
        /// <summary>
        /// Example with HasFullscreenAd true and no load running: the call at the next step takes
        /// the "already held" branch. The ad is then shown, the flag is cleared, and the final
        /// LoadFullscreenAd starts a load with a listener, which reports to laction.
        /// </summary>
        public void ShowFullscreenAd(FullscreenAdAction adaction = null,AdLoadAction laction=null)
        {
            if (!HasFullscreenAd)
            {
                // Asks the wrapper for an ad without setting any flag, then reports that nothing
                // was shown.
                StartAppWrapper.loadAd();
                if (adaction != null)
                {
                    adaction(this, false, false, false);
                }
                return;
            }

            LoadFullscreenAd();
            StartAppWrapper.showAd(new FullscreenShowListener() { Manager = this, action=adaction });

            HasFullscreenAd = false;
            LoadFullscreenAd(laction);
        }
        public void LoadRewardVideo(AdLoadAction action = null)
        {

            if (LoadingRewardVideo)
            {
                if (action != null)
                {
                    action(this, false, new Exception("Yükleme işlemi devam etmekte"));
                }
                return;
            }
            if (HasRewardVideo)
            {
                StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);

                if (action != null)
                {
                    action(this, true, null);
                }
                return;
            }
            LoadingRewardVideo = true;

            StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO, new RewardVideoListener() { Manager = this, AdLoadAction = action });
        }
        public void ShowRewardVideo(RewardVideoAction action = null, AdLoadAction laction=null)
        {

            // Unlike the fullscreen path, no load starts when no video is ready.
            if (!HasRewardVideo)
            {
                if (action != null)
                {
                    action(this, false, false);
                }
                return;
            }
            Debug.LogFormat("before set as reward video: action={0}", null != action);
            LoadRewardVideo();

            Debug.LogFormat("after set as reward video: action={0}", null != action);
            // The action is set before showAd, so the completion callback reaches this caller's
            // action.
            videoListener.RewardVideoAction = action;
            Debug.LogFormat("after set reward action: action={0}", null != action);
            StartAppWrapper.showAd();
            Debug.LogFormat("after set reward action: action={0}", null != action);
            // Clearing the flag before the reload sends LoadRewardVideo into its listener branch,
            // so laction learns the result of a new load.
            HasRewardVideo = false;

            LoadRewardVideo(laction);
            Debug.LogFormat("after show and load reward video action: action={0}", null != action);
        }
    }

}
