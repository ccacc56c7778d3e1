#if UNITY_EDITOR || UNITY_ANDROID || UNITY_IOS
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the gender of the user when making an ad request.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,

        Male = 1,

        Female = 2
    }
}
#endif
