// Stand-in for Android.OS.Message (Mono.Android): what a Handler delivers.
namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Handler Target { get; set; }
    }
}
