// Stand-in for Android.OS.ParcelFileDescriptor (Mono.Android): a file handed between processes (here, a file path).
namespace Android.OS
{
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        public ParcelFileDescriptor(Java.IO.FileDescriptor fileDescriptor)
        {
            FileDescriptor = fileDescriptor;
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }
    }
}
