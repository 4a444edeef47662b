/*
 * Logs rewarded-video calls with their ad unit id without loading anything, and getRewardedAdsInfo
 * returns an empty string. No RAdListener method is ever called, so none of RewaredAdControl's
 * events fire with this client.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common
{
	class DummyRewardedAdClient : RewardedAdClient
	{
		RAdListener listener;

		public DummyRewardedAdClient (RAdListener listener)
		{
			this.listener = listener;
            Debug.Log("Created DummyRewardedClient");
		}


		public void setRewardedVideoListener ()
		{
            Debug.Log("Dummy set rewarded ads listener");
		}

		public string getRewardedAdsInfo(){
			return  string.Empty;
	}
		public void showRewarded()
		{
            Debug.Log("Dummy show rewared ad with activity");
		}

		public void loadRewarded(string admob_video_ads_id){
            Debug.Log("Dummy load ad with activity, admob_video_ads_id = " + admob_video_ads_id);
		}

		public void loadAndShowRewarded(string admob_video_ads_id){
            Debug.Log("Dummy load & show rewared ad with activity, admob_video_ads_id = " + admob_video_ads_id);
		}

	}
}
