// Stand-in for Java.Util.Concurrent.Atomic.AtomicInteger (Mono.Android): an int updated atomically.
using System.Threading;

namespace Java.Util.Concurrent.Atomic
{
    public class AtomicInteger : Java.Lang.Object
    {
        int value;

        public AtomicInteger(int initialValue) { value = initialValue; }

        public int Get() => Volatile.Read(ref value);
        public void Set(int newValue) => Volatile.Write(ref value, newValue);
    }
}
