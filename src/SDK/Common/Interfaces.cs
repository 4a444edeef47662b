/*
 * Declares the contract with the native ad and analytics SDK: three listener interfaces for the
 * callbacks it raises, and four client interfaces the game calls. Through the clients the game
 * starts the SDK, logs events, and loads, shows or hides interstitial, banner and rewarded ads.
 * SDKClientFactory chooses an Android or a Dummy implementation of each client by platform, except
 * SDKClient, which is always a DummyClient.
 */
namespace SDK.Common
{
	/// <summary>
	/// Interstitial callbacks from the native SDK.
	/// </summary>
	public interface IAdListener
	{
		void onLoaded (string param);
		void onError (string param, string error);
		void onDismissed (string param);
	}

	/// <summary>
	/// Rewarded-video callbacks from the native SDK.
	/// </summary>
	public interface RAdListener
	{
		void onRewarded ();
		void onRewardedVideoAdLoaded ();
		void onVideoCloseWithOutRewarded ();
		void onRewardedVideoAdFailedToLoad (string param);
	}

	public interface ISDKListener
	{
		void onFinish (int intfinish, string str);
		void onError (string str);
	}

	public interface SDKClient
	{
		void startSDK ();
		void initializeAppX (string s1, string s2, string s3, string s4, string s5);
		void logEvent (string s1, string s2);
		void exitApp ();
		void showTest (string str);
		void showExitAds ();
		void loadExitAds ();
		bool isExitAdLoaded ();
		string getMoreApp ();
		string getRatingDialog ();
		/// <summary>
		/// Takes the same values as setDefaultAdsAllParam plus a leading param string.
		/// </summary>
		void setDefaultAds (string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
		void setDefaultAdsAllParam (string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
	}

	public interface BannerAdClient
	{
		void showBanner (int position);
		void hideBanner ();
	}

	public interface IntertitialAdClient
	{
		void setAdListener ();
		void loadAds (string param);
		void loadAds ();
		void loadAndShowAds (string param);
		void showAds (string param);
		void showAds ();
		void showTest (string str);
		void addDeviceTest (string str);
	}

	public interface RewardedAdClient
	{
		void setRewardedVideoListener ();
		string getRewardedAdsInfo ();
		void showRewarded ();
		void loadRewarded (string admob_video_ads_id);
		void loadAndShowRewarded (string admob_video_ads_id);
	}
}
