// Stand-in for Java.IO.FileInputStream (Mono.Android): reads a file through System.IO.FileStream.
namespace Java.IO
{
    public class FileInputStream : InputStream
    {
        private System.IO.FileStream stream;

        public FileInputStream(string name)
        {
            if (!System.IO.File.Exists(name))
                throw new FileNotFoundException(name + ": open failed: ENOENT (No such file or directory)");
            // Unreadable files raise a .NET exception here, where Java raises
            // FileNotFoundException.
            stream = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
        }

        internal override System.IO.Stream BaseStream => stream;

        public override void Close() { stream?.Dispose(); stream = null; }
    }
}
