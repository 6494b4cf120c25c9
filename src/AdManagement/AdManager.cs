/*
 * Keeps a static list of ad providers and routes all ad requests through it. The static
 * constructor fills the list with one StartApp provider. The first AdManager to run Start
 * initialises every provider and begins loading a fullscreen ad and a reward video. Load calls go
 * to every provider. Show calls go only to the first provider that reports a ready ad, and callers
 * get a callback with a null manager when no provider is ready.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AdManagement
{
    public class AdManager : MonoBehaviour
    {
        /// <summary>
        /// Static, so the flag is shared by all AdManager instances; once it is set, later Start
        /// calls skip initialisation and the initial loads.
        /// </summary>
        public static bool Initialized = false;
        private static List<IAdManager> __AdManagers;
        void Start()
        {
            if (Initialized)
                return;
            InitializeAdManager();
            LoadFullscreenAds();
            LoadRewardVideo();
        }
        /// <summary>
        /// Runs before the class is first used, so the list is filled before Start or any static
        /// call reads it; providers are tried in the order they are added.
        /// </summary>
        static AdManager()
        {
            __AdManagers = new List<IAdManager>();
            __AdManagers.Add(new StartApp.StartAppAdManager());
        }

        public void InitializeAdManager()
        {
            if (Initialized)
                return;
            Initialized = true;
            foreach (IAdManager manager in __AdManagers)
            {
                manager.Init();
            }
        }

        [ContextMenu("Show Fullscreen Ad")]
        public void Event_ShowFullscreenAd()
        {
            ShowFullscreenAd();
        }
        public void Event_ShowFullscreenAd(FullscreenAdAction action = null)
        {
            ShowFullscreenAd(action);
        }

        [ContextMenu("Show Fullscreen Ad")]
        public void Event_ShowRewardVideo()
        {
            ShowRewardVideo();
        }
        public void Event_ShowRewardVideo(RewardVideoAction action = null)
        {
            ShowRewardVideo(action);
        }

        /// <summary>
        /// Every provider is asked to load. Each exception is logged and the loop goes on to the
        /// next provider. laction goes to each provider, so it can fire once per provider.
        /// </summary>
        public static void LoadFullscreenAds(AdLoadAction laction = null)
        {
            foreach (IAdManager manager in __AdManagers)
            {
                try
                {
                    manager.LoadFullscreenAd(laction);
                }
                catch (System.Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
        }
        public static void LoadRewardVideo(AdLoadAction laction = null)
        {
            foreach (IAdManager manager in __AdManagers)
            {
                try
                {
                    manager.LoadRewardVideo(laction);
                }
                catch (System.Exception exception)
                {
                    Debug.LogException(exception);
                }

            }
        }
        public static bool HasFullscreenAd()
        {
            foreach (IAdManager manager in __AdManagers)
            {
                if (manager.HasFullscreenAd)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only the first provider with a ready ad is used, and the method returns after it even if
        /// its call throws; in that case action is not called here. When no provider is ready,
        /// action gets (null, false, false, false).
        /// </summary>
        public static void ShowFullscreenAd(FullscreenAdAction action = null, AdLoadAction laction = null)
        {

            foreach (IAdManager manager in __AdManagers)
            {
                if (manager.HasFullscreenAd)
                {
                    try
                    {
                        manager.ShowFullscreenAd(action, laction);
                    }
                    catch (System.Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                    return;
                }
            }

            if (action != null)
                action(null, false, false, false);
        }
        /// <summary>
        /// Picks a provider the same way as ShowFullscreenAd, using HasRewardVideo. When none is
        /// ready, action gets (null, false, false), which callers read as no video being available.
        /// </summary>
        public static void ShowRewardVideo(RewardVideoAction action = null, AdLoadAction laction=null)
        {

            foreach (IAdManager manager in __AdManagers)
            {
                if (manager.HasRewardVideo)
                {
                    try
                    {
                        manager.ShowRewardVideo(action, laction);
                    }
                    catch (System.Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                    return;
                }
            }

            if (action != null)
                action(null, false, false);
        }
    }
}
