// Stand-in for Android.Media.AudioEncoder (Mono.Android): MediaRecorder.AudioEncoder constants.
namespace Android.Media
{
    public enum AudioEncoder
    {
        Default = 0,
        AmrNb = 1,
    }
}
