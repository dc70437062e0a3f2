// Stand-in for Android.OS.Message (Mono.Android): what a Handler delivers.
namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }
        public int Arg1 { get; set; }
        public int Arg2 { get; set; }
        public Java.Lang.Object Obj { get; set; }
        public Bundle Data { get; set; } = new Bundle();
        public Handler Target { get; set; }

        public static Message Obtain() => new Message();

        public void SendToTarget() { Target?.SendMessage(this); }
    }
}
