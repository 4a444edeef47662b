/*
 * Implements the SDK client with logging only: each call writes a Debug.Log message and does
 * nothing else. Queries return fixed values, so isExitAdLoaded is always false, which makes
 * DemoScript's Escape handler quit at once. getMoreApp and getRatingDialog return empty strings,
 * which DemoScript treats as no rating payload. The stored listener is never called, so
 * SDKControl's onFinish and onError do not fire with this client.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Common
{
    class DummyClient : SDKClient
	{
		ISDKListener listener;

		public DummyClient (ISDKListener listener)
		{
			this.listener = listener;
            Debug.Log ("Created DummyClient");
		}


		public void startSDK ()
		{
            Debug.Log ("Dummy start SDK");
		}
		
		public void initializeAppX (string s1, string s2, string s3, string s4, string s5)
		{
            Debug.Log("Dummy call tracking Firebase");
		}

		public void logEvent (string s1, string s2)
		{
            Debug.Log("Dummy call Log Event Firebase : " + s1 + "  " + s2);
		}

		public void exitApp ()
		{
            Debug.Log("Dummy exit App");
		}

		public void showTest (string str)
		{
            Debug.Log("Dummy show Test :  " + str);
		}

		public void showExitAds ()
		{
			Debug.Log ("Dummy Show exit ads");
		}

		public void loadExitAds ()
		{
			Debug.Log ("Dummy Load exit ads");
		}

		public bool isExitAdLoaded ()
		{
			Debug.Log ("Dummy Load exit ads false !");
			return false;
		}

		public string getMoreApp()
		{
			Debug.Log ("Dummy Load data more app !");
			return string.Empty;
		
		}

		public string getRatingDialog()
		{
			Debug.Log("Get Data to popup Rate !");
			return string.Empty;
		}

		public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			Debug.Log("Dummy Set Ads Default With Param: " + param  + " type: " + type + " ids: " + idads);
		}
		public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
		{
			Debug.Log("Dummy Set Ads Default With All Param- Type= "  + type + " ids: " + idads);
		}
	}
}
