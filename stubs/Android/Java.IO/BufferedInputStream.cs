// Stand-in for Java.IO.BufferedInputStream (Mono.Android): Xamarin binds its source as a System.IO.Stream.
namespace Java.IO
{
    public class BufferedInputStream : InputStream
    {
        private System.IO.Stream stream;

        /// <summary>
        /// A size of zero or less throws ArgumentOutOfRangeException, not Java's
        /// IllegalArgumentException.
        /// </summary>
        public BufferedInputStream(System.IO.Stream @in, int size) { stream = new System.IO.BufferedStream(@in, size); }

        internal override System.IO.Stream BaseStream => stream;

        public override void Close() { stream?.Dispose(); stream = null; }
    }
}
