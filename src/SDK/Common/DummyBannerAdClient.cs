/*
 * Logs banner show and hide requests, including the position, without displaying anything, so it
 * can take the place of the Android banner client.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common
{
class DummyBannerAdClient : BannerAdClient
{
        public DummyBannerAdClient()
		{
            Debug.Log("Created DummyBannerAdClient");
		}

		
		public void showBanner(int  position){
            Debug.Log("Show Banner Ads with activity, position = " + position);
		}

		public void hideBanner()
		{
            Debug.Log("Dummy Hide Banner");
		}
}
}
