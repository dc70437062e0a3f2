// Stand-in for Android.Util.DisplayMetricsDensity (Mono.Android): screen density classes (real values).
namespace Android.Util
{
    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
    }
}
