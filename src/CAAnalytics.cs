/// <summary>
/// Serializable enum of analytics services, numbered from 1 with no member for 0.
/// </summary>
[System.Serializable]
public enum CAAnalytics
{
	FireBaseAnalytics = 1,
	GoogleAnalytics = 2,
	FlurryAnalytics = 3
}
