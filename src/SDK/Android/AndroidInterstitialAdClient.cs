/*
 * Implements the interstitial client on Android as thin static calls on a Java ad class, each
 * passing the activity captured in the constructor. The overloads without a param pass only the
 * activity. setAdListener is the only place the stored C# listener is handed to Java, wrapped in
 * an AdListener proxy.
 */
using UnityEngine;

namespace SDK.Android
{
    class AndroidInterstitialAdClient : SDK.Common.IntertitialAdClient
    {
        AndroidJavaObject activity;
        AndroidJavaClass ads;
        AndroidJavaClass adSetting;
        SDK.Common.IAdListener listener;

        public AndroidInterstitialAdClient(SDK.Common.IAdListener listener)
		{
			this.listener = listener;
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			ads = new AndroidJavaClass("a.a.AdConfig");
			adSetting = new AndroidJavaClass("com.facebook.ads.AdSettings");
		}

        public void setAdListener()
		{
            ads.CallStatic("setAdListener", new AdListener(listener));
		}

		public void loadAds(string param){
			ads.CallStatic("loadAds", param , activity);
		}

		public void loadAds()
		{
            ads.CallStatic("loadAds",  activity);
		}

		public void loadAndShowAds(string param){
			ads.CallStatic("loadAndShowAds", param, activity);
		}
		public void showAds(string param){
			ads.CallStatic("showAds", param, activity);
		}
		public void showAds()
		{
            ads.CallStatic("showAds",  activity);
		}
		public void showTest(string str)
		{
		}
		
		/// <summary>
		/// Test devices are registered through the separate AdSettings Java class, not the ad
		/// config class.
		/// </summary>
		public void addDeviceTest(string str){
			adSetting.CallStatic ("addTestDevice", str);
		}
    }
}
