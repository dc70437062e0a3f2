/*
 * LruCache for bitmaps: BitmapEvictAll recycles and disposes the bitmap under each listed key
 * whose native handle is nonzero, swallowing any exception, then clears the whole cache;
 * BitmapEvictAllWithoutRecycle only clears it.
 */
using Android.Graphics;
using Android.Util;

namespace DialogoBuilderLib
{
    public class BitmapLruCache : LruCache
    {
        public BitmapLruCache(int maxsize) : base(maxsize)
        {

        }

        public void BitmapEvictAll(string[] keys)
        {
            for (int i = 0; i < keys.Length; i++)
            {
                if (Get(keys[i]) != null && Get(keys[i]).Handle != System.IntPtr.Zero)
                {
                    try
                    {
                        ((Bitmap)Get(keys[i])).Recycle();
                        ((Bitmap)Get(keys[i])).Dispose();
                    }
                    catch
                    {

                    }
                }
            }
            // Clearing comes last so the loop above can still look each bitmap up by its key.
            EvictAll();
        }

        public void BitmapEvictAllWithoutRecycle(string[] keys)
        {
            EvictAll();
        }
    }
}
