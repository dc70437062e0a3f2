// Stand-in for Android.Manifest (Mono.Android): the platform's permission names.
namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        /// <summary>
        /// Only four of Android's permission names are defined here.
        /// </summary>
        public sealed class Permission : Java.Lang.Object
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
