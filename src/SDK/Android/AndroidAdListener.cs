/*
 * Bridges Java callback interfaces to C# listeners. Each class is an AndroidJavaProxy for a named
 * Java interface, and each method forwards its arguments unchanged to the wrapped SDK.Common
 * listener. AdListener carries interstitial load, error and dismiss events, and AdRewardedListener
 * carries rewarded-video events.
 */
using UnityEngine;

namespace SDK.Android
{
	class AdListener : AndroidJavaProxy
	{
		SDK.Common.IAdListener listener;
		
		internal AdListener (SDK.Common.IAdListener listener) : base ("a.a.AdsListener")
		{
			this.listener = listener;
		}
		
		/// <summary>
		/// AndroidJavaProxy dispatches Java calls by method name, so these names must match the
		/// Java interface.
		/// </summary>
		void onLoaded(string param)
		{
			listener.onLoaded (param);
		}
		
		void onError(string param, string error)
		{
			listener.onError (param, error);
		}
		
		void onDismissed(string param)
		{
			listener.onDismissed (param);
		}
	}
	class AdRewardedListener : AndroidJavaProxy
	{
		SDK.Common.RAdListener listener;
		
		internal AdRewardedListener (SDK.Common.RAdListener listener) : base ("a.a.RewardedVideoListener")
		{
			this.listener = listener;
		}
		
		void onRewarded()
		{
			listener.onRewarded ();
		}
		
		void onRewardedVideoAdLoaded()
		{
			listener.onRewardedVideoAdLoaded ();
		}
		
		void onVideoCloseWithOutRewarded()
		{
			listener.onVideoCloseWithOutRewarded ();
		}
		
		void onRewardedVideoAdFailedToLoad(string param)
		{
			listener.onRewardedVideoAdFailedToLoad (param);
		}
		
	}
}
