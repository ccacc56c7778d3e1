// Stand-in for the GoogleMobileAds SDK types that src/GoogleMobileAds names and does not define: empty.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public enum AdPosition { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
