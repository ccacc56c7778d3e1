[System.Serializable]
public enum AdmobBannerSize
{
	/// <summary>The standard size for mobile app banner ads (320x50 dp).</summary>
	Banner = 1,
	/// <summary>A larger size for mobile app banner ads (300x250 dp).</summary>
	MediumRectangle = 2,
	/// <summary>The smallest size for tablet app banner ads (468x60 dp).</summary>
	IABBanner = 3,
	/// <summary>A larger size for tablet app banner ads (728x90 dp).</summary>
	Leaderboard = 4,
	/// <summary>An adaptive size for mobile app banner ads (full-width x 32|50|90 dp).</summary>
	SmartBanner = 5
}

/// <summary>
/// The explicit numbers fix the stored values. Renumbering changes what serialized fields load as.
/// </summary>
[System.Serializable]
public enum AdNetworkTypeBanner
{
	ADMOBBANNER = 28
}

[System.Serializable]
public enum AdNetworkQueueType
{
	/// <summary>
	/// Selects whether the ad network queue is walked in turn or by priority.
	/// </summary>
	RoundRobin = 1,
	Priority = 2
}

[System.Serializable]
public enum NativeAds
{
	ADMOBNATIVEAD = 27
}

[System.Serializable]
public enum Analytics
{
	/// <summary>
	/// NoAnalytics is 0, the value an unset field holds.
	/// </summary>
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17
}

[System.Serializable]
public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}
