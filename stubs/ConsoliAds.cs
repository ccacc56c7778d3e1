// Stand-in for the ConsoliAds ad network SDK: a rewarded video plays through at once and its completion is reported to the subscribers.
using System;

public class ConsoliAds
{
	public static ConsoliAds Instance { get; } = new ConsoliAds();

	/// <summary>Raised each time a rewarded video has been watched to the end.</summary>
	public static event Action RewardedVideoCompleted;

	public void ShowRewardedVideo(int placeIndex) => RewardedVideoCompleted?.Invoke();

	internal static void Reset() => RewardedVideoCompleted = null;
}
