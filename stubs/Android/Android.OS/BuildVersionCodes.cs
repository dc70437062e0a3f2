// Stand-in for Android.OS.BuildVersionCodes (Mono.Android): API levels (real values).
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Kitkat = 19,
        N = 24,
        P = 28,
    }
}
