/*
 * Implements the rewarded-video client on Android with static calls on a Java rewarded class,
 * passing the activity captured at construction. Unlike the interstitial client, the activity
 * comes before the ad unit id. setRewardedVideoListener wraps the stored listener in an
 * AdRewardedListener proxy, and getRewardedAdsInfo returns the string the Java side gives back.
 */
using UnityEngine;
using SDK;
using SDK.Common;

namespace SDK.Android	
{
	class AndroidRewaredAdClient : RewardedAdClient
	{
		AndroidJavaObject activity;
		AndroidJavaClass ads;
		RAdListener listener;
		public AndroidRewaredAdClient(RAdListener listener)
		{
			this.listener = listener;
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			ads = new AndroidJavaClass("a.a.Rewarded");
		}

		public void setRewardedVideoListener(){
			ads.CallStatic("setRewardedVideoListener", new SDK.Android.AdRewardedListener(listener));
		}

		public string getRewardedAdsInfo(){
			return ads.CallStatic<string>("getRewardedAdsInfo", activity);
		}

		public void loadRewarded(string admob_video_ads_id){
			ads.CallStatic("loadRewarded", activity, admob_video_ads_id);
		}
		
		public void loadAndShowRewarded(string admob_video_ads_id){
			ads.CallStatic("loadAndShowRewarded", activity, admob_video_ads_id);
		}
		
		public void showRewarded(){
			ads.CallStatic("showRewarded", activity);
		}

	}

}
