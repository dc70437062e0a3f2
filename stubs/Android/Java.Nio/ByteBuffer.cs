// Stand-in for Java.Nio.ByteBuffer (Mono.Android): a heap byte buffer over an array (an offset and a window of it).
namespace Java.Nio
{
    public class ByteBuffer : Buffer
    {
        private readonly byte[] array;
        private readonly int offset;

        private ByteBuffer(byte[] array, int offset, int capacity) : base(capacity)
        {
            this.array = array;
            this.offset = offset;
        }

        public static ByteBuffer Wrap(byte[] array) => new ByteBuffer(array, 0, array.Length);

        public int ArrayOffset() => offset;

        // A buffer sharing this one's bytes from its position to its limit.
        public ByteBuffer Slice() => new ByteBuffer(array, offset + Position(), Remaining());

        public sbyte Get()
        {
            int p = Position();
            if (p >= Limit()) throw new BufferUnderflowException();
            Position(p + 1);
            return unchecked((sbyte)array[offset + p]);
        }

        /// <summary>
        /// Java throws IndexOutOfBoundsException unless 0 &lt;= index &lt; limit; here only the
        /// backing array's bounds are checked.
        /// </summary>
        public ByteBuffer Put(int index, sbyte b)
        {
            array[offset + index] = unchecked((byte)b);
            return this;
        }

        // Bulk access used by Bitmap.CopyPixelsToBuffer/FromBuffer.
        internal void PutBytes(byte[] src)
        {
            if (src.Length > Remaining()) throw new BufferOverflowException();
            System.Array.Copy(src, 0, array, offset + Position(), src.Length);
            Position(Position() + src.Length);
        }

        internal byte[] GetBytes(int count)
        {
            if (count > Remaining()) throw new BufferUnderflowException();
            var dst = new byte[count];
            System.Array.Copy(array, offset + Position(), dst, 0, count);
            Position(Position() + count);
            return dst;
        }
    }
}
