// Stand-in for Java.IO.FileOutputStream (Mono.Android): writes a file through System.IO.FileStream, unbuffered as in Java.
namespace Java.IO
{
    public class FileOutputStream : OutputStream
    {
        private System.IO.FileStream stream;

        public FileOutputStream(string name) : this(name, false) { }
        /// <summary>
        /// Reopens the descriptor's path and truncates it, unlike Java, which writes to the already
        /// open descriptor.
        /// </summary>
        public FileOutputStream(FileDescriptor fd) : this(fd.Path, false) { }

        public FileOutputStream(string name, bool append)
        {
            string dir = System.IO.Path.GetDirectoryName(name);
            if (System.IO.Directory.Exists(name) || (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir)))
                throw new FileNotFoundException(name + ": open failed: ENOENT (No such file or directory)");
            stream = new System.IO.FileStream(name, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite, 1);
        }

        internal override System.IO.Stream BaseStream => stream;

        public override void Close() { if (stream != null) { stream.Flush(); stream.Dispose(); stream = null; } }
    }
}
