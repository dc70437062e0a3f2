// Stand-in for Java.IO.DataInputStream (Mono.Android): Xamarin binds its source as a System.IO.Stream.
namespace Java.IO
{
    public class DataInputStream : InputStream
    {
        private System.IO.Stream stream;

        public DataInputStream(System.IO.Stream @in) { stream = @in; }

        internal override System.IO.Stream BaseStream => stream;

        public override void Close() { stream?.Dispose(); stream = null; }
    }
}
