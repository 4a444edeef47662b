/*
 * Provides the public ad and SDK controls used by game code. Each control gets a client from
 * SDKClientFactory in its constructor and forwards its methods to it. The interstitial, rewarded
 * and SDK controls pass themselves as the listener, so client callbacks return through explicit
 * interface methods and are raised again as C# events. Every event starts with an empty delegate,
 * so raising it with no subscribers does nothing instead of throwing. AdListenerEventAgr carries a
 * callback's param and error, and adsType is set to an empty string in every callback here.
 */
using UnityEngine;
using System;
using SDK;
using SDK.Common;
using SDK.Android;
using UnityEngine.EventSystems;
using SDK.Api;

namespace SDK.Api
{
 	public class AdListenerEventAgr : System.EventArgs
	{
		public AdListenerEventAgr()
		{

		}
		public string adsType{ get; set;}
		public string param{ get; set;}
		public string error{ get; set;}
	}

	public class RewaredAdControl : RAdListener 
	{
		RewardedAdClient client;
		public event EventHandler<AdListenerEventAgr> AdRewardedVideoAdFailedToLoad = delegate {};
		public event EventHandler<EventArgs> AdRewardedFinish = delegate {};
		public event EventHandler<EventArgs> AdRewardedVideoAdLoaded = delegate {};
		public event EventHandler<EventArgs> AdRewardedVideoCloseWithoutRewarded = delegate {};

		public RewaredAdControl ()
		{
			client = SDKClientFactory.GetRewardedAdClient (this);
		}

		public string getRewardedAdsInfo(){
			return client.getRewardedAdsInfo();
		}
		public void setRewardedVideoListener(){
			client.setRewardedVideoListener ();
		}

		public void loadRewarded(string admob_video_ads_id){
			client.loadRewarded (admob_video_ads_id);
		}
		
		public void loadAndShowRewarded(string admob_video_ads_id){
			client.loadAndShowRewarded (admob_video_ads_id);
		}

		public void showRewarded(){
			client.showRewarded ();
		}


		/// <summary>
		/// The failure reason arrives in param, not in error, which stays empty.
		/// </summary>
		void RAdListener.onRewardedVideoAdFailedToLoad (string param1)
		{
			AdListenerEventAgr agr = new AdListenerEventAgr {adsType = string.Empty, param = param1, error = string.Empty};
			AdRewardedVideoAdFailedToLoad(this, agr);		
		}

		void RAdListener.onRewarded ()
		{
			AdRewardedFinish(this, EventArgs.Empty);
		}

		void RAdListener.onRewardedVideoAdLoaded ()
		{
			AdRewardedVideoAdLoaded(this, EventArgs.Empty);
		}

		void RAdListener.onVideoCloseWithOutRewarded ()
		{
			AdRewardedVideoCloseWithoutRewarded(this, EventArgs.Empty);
		}


	}

		/// <summary>
		/// The banner control takes no listener, so the factory call gets no argument and banners
		/// raise no events.
		/// </summary>
		public class BannerAdControl
	{
		BannerAdClient client;
		public BannerAdControl ()
		{
			client = SDKClientFactory.GetIAdBannerClient ();
		}

		public void showBanner(int  position){
			client.showBanner (position);
		}

		public void hideBanner()
		{
			client.hideBanner ();
		}
	}

	public class InterstitialAdControl : IAdListener
	{
		IntertitialAdClient client;
		public  event EventHandler<AdListenerEventAgr> AdLoaded = delegate {};
		public  event EventHandler<AdListenerEventAgr> AdError = delegate {};
		public  event EventHandler<AdListenerEventAgr> AdDismissed = delegate {};


		public InterstitialAdControl()
		{
			client = SDKClientFactory.GetIAdClient(this);
		}
		public void setAdListener()
		{
			client.setAdListener();
		}

		public void loadAds(string param){
			client.loadAds(param);
		}
		/// <summary>
		/// The parameterless overloads map to the client's parameterless loadAds and showAds.
		/// </summary>
		public void loadTimeAds()
		{
			client.loadAds();
		}

		public void showTimeAds(){
			client.showAds ();
		}
		public void LoadAndShowTimeAds(){
			client.showAds ();
		}
		public void loadAndShowAds(string param){
			client.loadAndShowAds(param);
		}
		public void showAds(string param){
			client.showAds(param);
		}
		public void showTest(string str){
			client.showTest(str);
		}
		public void addDeviceTest(string str){
			client.addDeviceTest(str);
		}

		void IAdListener.onLoaded (string param1)
		{
			AdListenerEventAgr agr = new AdListenerEventAgr {adsType = string.Empty, param = param1, error = string.Empty};
			AdLoaded(this,agr);
		}

		void IAdListener.onError (string param1, string error1)
		{
			AdListenerEventAgr agr = new AdListenerEventAgr {adsType = string.Empty, param = param1, error = error1};
			AdError(this,agr);
		}

		void IAdListener.onDismissed (string param1)
		{
			AdListenerEventAgr agr = new AdListenerEventAgr {adsType = string.Empty, param = param1, error = string.Empty};
			AdDismissed(this,agr);
		}
	}

	public class SDKControl : ISDKListener {
		SDKClient client;

		public  event EventHandler<EventArgs> onFinish = delegate{};
		public  event EventHandler<EventArgs> onError = delegate {};
		/// <summary>
		/// Stays empty until RateGame fills it from the current activity.
		/// </summary>
		public  string packagename = string.Empty;

		public SDKControl()
		{
			client = SDKClientFactory.GetISDKClient(this);
		}

		public void startSDK()
		{
			client.startSDK();
		}

		/// <summary>
		/// The five strings are passed unchanged to the client's initializeAppX.
		/// </summary>
		public void initializeFirebaseTracking(string s1, string s2, string s3, string s4, string s5)
		{
			client.initializeAppX (s1, s2, s3, s4, s5);
		}

		public void LogEventFirebase(string s1, string s2)
		{
			client.logEvent (s1, s2);
		}

		public void exitApp()
		{
			client.exitApp ();
		}
		public void showTest(string str){
			client.showTest(str);
		}

		public void showExitAds()
		{
			client.showExitAds();
		}

		public void loadExitAds()
		{
			client.loadExitAds();
		}
		/// <summary>
		/// DemoScript checks this before showing the exit ad, and quits instead when it returns
		/// false.
		/// </summary>
		public bool isExitAdsLoad()
		{
			return client.isExitAdLoaded();
		}

		public string getMoreApp()
		{
			return client.getMoreApp();
		}
		public string getRatingDialog()
		{
			return client.getRatingDialog();
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			client.setDefaultAds(param, type, idads, first, next, freAds, freBottomAds, back, color);
		}
		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			client.setDefaultAdsAllParam(type, idads, first, next, freAds, freBottomAds, back, color);
		}
	

		/// <summary>
		/// Asks the current Android activity for its package name through AndroidJavaClass, so it
		/// only works when running on Android.
		/// </summary>
		private string GetPackageName()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			return jo.Call<string>("getPackageName");
		}
		
		public void RateGame(){
			packagename = GetPackageName();
			Application.OpenURL("market://details?id="+packagename);
			
			
		}

		/// <summary>
		/// The int and string from the client are dropped, and subscribers get only
		/// EventArgs.Empty.
		/// </summary>
		void ISDKListener.onFinish(int intfinish, string str){
			onFinish(this,EventArgs.Empty);
		}

		void ISDKListener.onError(string str){
			onError(this,EventArgs.Empty);
		}
		
	}

}
