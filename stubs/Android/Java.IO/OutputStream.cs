// Stand-in for Java.IO.OutputStream (Mono.Android): a byte sink, handed on to a System.IO.Stream.
namespace Java.IO
{
    public abstract class OutputStream : Java.Lang.Object, ICloseable
    {
        protected OutputStream() { }

        internal virtual System.IO.Stream BaseStream => null;

        public virtual void Write(byte[] b, int off, int len)
        {
            var s = BaseStream ?? throw new IOException("Stream closed");
            s.Write(b, off, len);
        }

        public virtual void Flush() => BaseStream?.Flush();
        /// <summary>
        /// Close flushes and disposes the underlying stream, while Java's base OutputStream.close
        /// does nothing.
        /// </summary>
        public virtual void Close() { var s = BaseStream; if (s != null) { s.Flush(); s.Dispose(); } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
