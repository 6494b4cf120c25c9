/*
 * Defines a callback-based contract for ad providers: call Init, then load and show fullscreen ads
 * and reward videos. Each outcome is reported through a delegate that passes the manager back.
 */
using System;
using UnityEngine;

namespace AdManagement
{
	public delegate void AdLoadAction(IAdManager manager, bool success, Exception ex);
	public delegate void FullscreenAdAction(IAdManager manager, bool displayed, bool clicked, bool hidden);
	public delegate void RewardVideoAction(IAdManager manager, bool displayed, bool awarded);
	
	public interface IAdManager
	{
		void Init();
		
		bool HasFullscreenAd { get; }
		void LoadFullscreenAd(AdLoadAction action);		
		/// <summary>
		/// laction is optional and defaults to null, so callers may leave out the load callback.
		/// </summary>
		void ShowFullscreenAd(FullscreenAdAction adaction, AdLoadAction laction = null);
		
		bool HasRewardVideo { get; }
		void LoadRewardVideo(AdLoadAction action);
		void ShowRewardVideo(RewardVideoAction action, AdLoadAction laction = null);
	}
}
