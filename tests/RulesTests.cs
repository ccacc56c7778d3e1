/*
 * Checks that Numbers.SecToString keeps only the two largest units, from days down to seconds.
 */
using Xunit;

/// <summary>
/// Rules that need no scene.
/// </summary>
public class RulesTests
{
	[Fact]
	public void SecToStringShowsTheTwoLargestUnits()
	{
		Assert.Equal("1D 1H", Numbers.SecToString(90061));
		// 172859 s is 2D 0H 0M 59S, so the second unit shown is hours, which are zero, and the 59
		// seconds are dropped.
		Assert.Equal("2D ", Numbers.SecToString(2 * 86400 + 59));
		Assert.Equal("1H 1M", Numbers.SecToString(3661));
		Assert.Equal("1H ", Numbers.SecToString(3600));
		Assert.Equal("10M 5S", Numbers.SecToString(605));
		Assert.Equal("45S", Numbers.SecToString(45));
		Assert.Equal("0S", Numbers.SecToString(0));
	}
}
