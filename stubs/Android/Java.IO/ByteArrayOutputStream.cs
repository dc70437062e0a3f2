// Stand-in for Java.IO.ByteArrayOutputStream (Mono.Android): collects bytes in memory.
namespace Java.IO
{
    public class ByteArrayOutputStream : OutputStream
    {
        private readonly System.IO.MemoryStream buffer;

        public ByteArrayOutputStream() : this(32) { }
        public ByteArrayOutputStream(int size) { buffer = new System.IO.MemoryStream(size); }

        internal override System.IO.Stream BaseStream => buffer;

        public byte[] ToByteArray() => buffer.ToArray();

        // Closing a ByteArrayOutputStream has no effect: its bytes stay readable.
        public override void Close() { }
    }
}
