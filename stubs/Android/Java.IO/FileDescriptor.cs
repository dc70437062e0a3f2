// Stand-in for Java.IO.FileDescriptor (Mono.Android): an open file, here named by its path.
namespace Java.IO
{
    public sealed class FileDescriptor : Java.Lang.Object
    {
        public FileDescriptor(string path)
        {
            Path = path;
        }

        internal string Path { get; }
    }
}
