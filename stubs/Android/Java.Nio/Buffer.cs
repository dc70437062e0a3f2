// Stand-in for Java.Nio.Buffer (Mono.Android): position and limit of a java.nio buffer.
namespace Java.Nio
{
    public abstract class Buffer : Java.Lang.Object
    {
        private int position, limit;

        protected Buffer(int capacity) { limit = capacity; }

        public int Position() => position;
        public Buffer Position(int newPosition)
        {
            if (newPosition < 0 || newPosition > limit) throw new Java.Lang.IllegalArgumentException("Bad position " + newPosition + "/" + limit);
            position = newPosition;
            return this;
        }
        public int Limit() => limit;
        public int Remaining() => limit - position;
        public Buffer Rewind() { position = 0; return this; }
    }
}
