// Stand-in for Android.Content.PM.ScreenOrientation (Mono.Android): activity orientations (real values).
namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        SensorLandscape = 6,
    }
}
