namespace ChartboostSDK
{
    // Click errors that occur when opening a CBDataRef link.
    public enum CBClickError
    {
        // The impression cannot open the URI.
        UriInvalid = 0,

        // The impression cannot open the URI.
        UriUnrecognized = 1,

        // The impression was blocked because of child-directed setting.
        AgeGateFailure = 2,

        // The impression cannot open the URI for internal reasons.
        Internal = 3
    }
}
