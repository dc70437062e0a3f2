// Stand-in for Android.OS.IBinder (Mono.Android): a token (a window's, in the project's use).
namespace Android.OS
{
    public interface IBinder
    {
    }
}
