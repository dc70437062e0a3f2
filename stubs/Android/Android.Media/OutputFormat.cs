// Stand-in for Android.Media.OutputFormat (Mono.Android): MediaRecorder.OutputFormat constants.
namespace Android.Media
{
    public enum OutputFormat
    {
        Default = 0,
        ThreeGpp = 1,
        Mpeg4 = 2,
        AmrNb = 3,
    }
}
