namespace ChartboostSDK
{
    // Sets tells the Activity how it should should treat a cross promo
    // view in full-screen mode with regard to the system status bar (in Android 4+) and
    // the circle navigation overlay in Android.
    public enum CBStatusBarBehavior
    {
        // Will ignore the Activity's SYSTEM_UI_FLAGS and will display as a regular
        // Android View. This will cause the status bar to remain visible when showing a
        // landing page and the circle navigation overlay will appear on top of the view,
        // in Android 4.0 and higher.
        Ignore = 0,

        // Will respect the system bar's visibility as a result of the Activity
        // SYSTEM_UI_FLAGS, but will respect the user's ability to tap the "close" button to
        // dismiss the landing page, in Android 4.0 and higher.
        RespectButtons = 1,

        // Will respect the system bar's visibility as a result of the Activity
        // SYSTEM_UI_FLAGS and will have the circle navigation controls respect the
        // SYSTEM_UI_FLAGS (provided that they have been set but the activity), in
        // Android 4.0 and higher.
        Respect = 2
    }
}
