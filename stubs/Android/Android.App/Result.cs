// Stand-in for Android.App.Result (Mono.Android): activity result codes (real values).
namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }
}
