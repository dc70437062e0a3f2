// Stand-in for Android.Util.LruCache (Mono.Android): a cache holding at most MaxSize entries (each of
// size 1 unless SizeOf says otherwise), dropping the least recently used first.
using System.Collections.Generic;

namespace Android.Util
{
    public class LruCache : Java.Lang.Object
    {
        readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> order = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>();
        readonly Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>> map =
            new Dictionary<Java.Lang.Object, LinkedListNode<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>>();
        int size;

        /// <summary>
        /// Android throws IllegalArgumentException when maxSize is zero or less; here any value is
        /// accepted, and at zero each Put evicts at once.
        /// </summary>
        public LruCache(int maxSize) { MaxSize = maxSize; }

        public int MaxSize { get; }

        protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

        public Java.Lang.Object Get(Java.Lang.Object key)
        {
            lock (map)
            {
                // A miss simply returns null; Android would first call Create for the key and
                // cache its result.
                if (!map.TryGetValue(key, out var node)) return null;
                order.Remove(node);
                order.AddFirst(node);
                return node.Value.Value;
            }
        }

        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
        {
            lock (map)
            {
                Java.Lang.Object previous = null;
                if (map.TryGetValue(key, out var old))
                {
                    previous = old.Value.Value;
                    size -= SizeOf(key, previous);
                    order.Remove(old);
                }
                map[key] = order.AddFirst(new KeyValuePair<Java.Lang.Object, Java.Lang.Object>(key, value));
                size += SizeOf(key, value);
                while (size > MaxSize && order.Last != null)
                {
                    var last = order.Last;
                    order.RemoveLast();
                    map.Remove(last.Value.Key);
                    size -= SizeOf(last.Value.Key, last.Value.Value);
                }
                return previous;
            }
        }

        public void TrimToSize(int maxSize)
        {
            lock (map)
                while (size > maxSize && order.Last != null)
                {
                    var last = order.Last;
                    order.RemoveLast();
                    map.Remove(last.Value.Key);
                    size -= SizeOf(last.Value.Key, last.Value.Value);
                }
        }

        public void EvictAll()
        {
            lock (map) { order.Clear(); map.Clear(); size = 0; }
        }
    }
}
