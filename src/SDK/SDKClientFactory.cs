using UnityEngine;
using SDK.Common;
using SDK.Android;

namespace SDK
{
	/// <summary>
	/// Android clients on an Android device, logging Dummy clients elsewhere. There is no Android SDK
	/// client, so the SDK client is the DummyClient on both.
	/// </summary>
	public static class SDKClientFactory
	{
		public static SDKClient GetISDKClient (ISDKListener listener)
		{
			return new DummyClient (listener);
		}

		public static IntertitialAdClient GetIAdClient (IAdListener listener)
		{
			return Application.platform == RuntimePlatform.Android ? new AndroidInterstitialAdClient (listener) : new DummyAdClient (listener);
		}

		public static BannerAdClient GetIAdBannerClient ()
		{
			return Application.platform == RuntimePlatform.Android ? new AndroidBannerAdClient () : new DummyBannerAdClient ();
		}

		public static RewardedAdClient GetRewardedAdClient (RAdListener listener)
		{
			return Application.platform == RuntimePlatform.Android ? new AndroidRewaredAdClient (listener) : new DummyRewardedAdClient (listener);
		}
	}
}
