using System;
using UnityEngine;
using UnityEngine.Events;


namespace AdManagement.StartApp
{
    /// <summary>
    /// Starts a rewarded video from a UI event and applies the money change and listener calls once
    /// it finishes.
    /// </summary>
    public class RewardVideoWatch : MonoBehaviour
    {


        #region Events
        public RewardVideoWatchedEvent RewardVideoWatchedListeners;

        [Serializable]
        public class RewardVideoWatchedEvent : UnityEvent<IAdManager>
        {

        }
        #endregion

        public void Event_ShowRewardVideo()
        {

            AdManager.ShowRewardVideo(
                delegate (IAdManager manager, bool displayed, bool awarded)
                {
                    Debug.LogFormat("Award video finished: {0}:{1}:{2}", manager, displayed, awarded);

                    // A null manager means no manager had a reward video. If a fullscreen ad is
                    // ready it is shown instead and money goes up by 500; otherwise nothing
                    // happens.
                    if (manager == null)
                    {
                        if (!AdManager.HasFullscreenAd())
                             return;
                        OdulluReklamZamani.RewardVideoShowed();
                        AdManager.LoadRewardVideo();
                        AdManager.ShowFullscreenAd();
                        MoneyControl.SpendMoney(-500);
                        Debug.LogErrorFormat("ödüllü video ya sahip admanager yok");
                        return;
                    }

                    // Only an awarded completion changes money, up by 1000, and notifies the
                    // listeners; a shown but unawarded video changes nothing.
                    if (awarded)
                    {
                        MoneyControl.SpendMoney(-1000);
                        RewardVideoWatchedListeners.Invoke(manager);
                        OdulluReklamZamani.RewardVideoShowed();
                    }
                }
                );


        }
    }
}
