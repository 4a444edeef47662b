/*
 * Implements the banner client on Android as static calls on a Java class, passing the Unity
 * player's current activity, which is captured once in the constructor.
 */
using UnityEngine;
using SDK;
using SDK.Common;

namespace SDK.Android
{
	class AndroidBannerAdClient : BannerAdClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass ads;
		public AndroidBannerAdClient()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			ads = new AndroidJavaClass("a.a.AdConfig");
		}

		void BannerAdClient.showBanner(int  position){
			ads.CallStatic("showBanner", activity, position);
		}

		void BannerAdClient.hideBanner()
		{
			ads.CallStatic("hideBanner", activity);

		}

	

	}


}
