/*
 * Implements the interstitial client with logging only: each method writes one Debug.Log line
 * describing the call and its argument. The stored listener is never called, so AdLoaded, AdError
 * and AdDismissed do not fire with this client.
 */
using UnityEngine;
using SDK.Common;


namespace SDK.Common
{
	class DummyAdClient : IntertitialAdClient
	{
		IAdListener listener;

		public DummyAdClient (IAdListener listener)
		{
			this.listener = listener;
            Debug.Log ("Created DummyAdClient");
		}


		public void setAdListener ()
		{
            Debug.Log ("Dummy set ads listener");
		}

		public void loadAds(string param){
            Debug.Log ("Dummy load ad with activity, param = " + param);
		}

		/// <summary>
		/// The parameterless overloads log the fixed label Time_ads in place of a param.
		/// </summary>
		public void loadAds()
		{
            Debug.Log("Dummy load ad with activity, param = Time_ads ");
		}

		public void loadAndShowAds(string param){
            Debug.Log ("Dummy load & show ad with activity, param = " + param);
		}

		public void showAds()
		{
            Debug.Log("Dummy show ad with activity, param = Time_ads");
		}

		public void showAds(string param){
            Debug.Log ("Dummy show ad with activity, param = " + param);
		}
		public void showTest(string str)
		{
            Debug.Log ("Dummy " + str);
		}
		
		public void addDeviceTest(string str){
            Debug.Log ("Dummy add device test " + str);
		}
	}
}
