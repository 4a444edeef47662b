using System.Collections.Generic;

namespace SDK.Api
{
	/// <summary>
	/// The SDK control that every scene shares, and the cross-promotion list, null until it is set.
	/// </summary>
	public class ConstantSdk
	{
		public static SDKControl sdkControl = new SDKControl ();
		public static List<MoreApp> listMoreApp;
	}

	public class MoreApp
	{
		public string icon;
		public string url;
	}
}
