// Stand-in for Java.IO.InputStream (Mono.Android): a byte source with Java's read semantics (-1 at the end),
// handed on to a System.IO.Stream.
using System;

namespace Java.IO
{
    public abstract class InputStream : Java.Lang.Object, ICloseable
    {
        protected InputStream() { }

        // The .NET stream this Java stream reads from (null for subclasses that read by themselves).
        internal virtual System.IO.Stream BaseStream => null;

        public virtual int Read(byte[] b) => Read(b, 0, b.Length);

        public virtual int Read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            var s = BaseStream ?? throw new IOException("Stream closed");
            int n = s.Read(b, off, len);
            return n <= 0 ? -1 : n;
        }

        public virtual void Close() { BaseStream?.Dispose(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
