// Stand-in for Android.Media.AudioSource (Mono.Android): MediaRecorder.AudioSource constants.
namespace Android.Media
{
    public enum AudioSource
    {
        Default = 0,
        Mic = 1,
    }
}
