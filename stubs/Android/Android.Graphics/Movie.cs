// Stand-in for Android.Graphics.Movie (Mono.Android): a GIF (other data decodes to null), drawn frame by frame
// through SkiaSharp's SKCodec.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    /// <summary>
    /// Decodes only from a byte array: Android's DecodeStream, DecodeFile and IsOpaque are absent.
    /// </summary>
    public class Movie : Java.Lang.Object
    {
        private readonly byte[] data;
        private readonly int width, height, duration;
        private readonly int[] frameStarts;
        private int time;

        private Movie(byte[] data, SKCodec codec)
        {
            this.data = data;
            width = codec.Info.Width;
            height = codec.Info.Height;
            var frames = codec.FrameInfo;
            frameStarts = new int[frames.Length];
            int t = 0;
            for (int i = 0; i < frames.Length; i++) { frameStarts[i] = t; t += frames[i].Duration; }
            duration = t;
        }

        public static Movie DecodeByteArray(byte[] data, int offset, int length)
        {
            var copy = new byte[length];
            System.Array.Copy(data, offset, copy, 0, length);
            using (var codec = SKCodec.Create(new MemoryStream(copy)))
                return codec == null || codec.EncodedFormat != SKEncodedImageFormat.Gif ? null : new Movie(copy, codec);
        }

        public int Width() => width;
        public int Height() => height;
        public int Duration() => duration;

        public bool SetTime(int relativeMilliseconds)
        {
            int t = relativeMilliseconds < 0 ? 0 : relativeMilliseconds;
            if (duration > 0 && t > duration) t = duration;
            bool changed = t != time;
            time = t;
            return changed;
        }

        private int FrameAt(int t)
        {
            int frame = 0;
            for (int i = 0; i < frameStarts.Length; i++) if (frameStarts[i] <= t) frame = i;
            return frame;
        }

        public void Draw(Canvas canvas, float x, float y) => Draw(canvas, x, y, null);

        public void Draw(Canvas canvas, float x, float y, Paint paint)
        {
            using (var codec = SKCodec.Create(new MemoryStream(data)))
            {
                if (codec == null) return;
                var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
                using (var sk = new SKBitmap(info))
                {
                    if (frameStarts.Length > 1)
                    {
                        // Frames may depend on earlier ones: decode from the first frame up to the current one.
                        int target = FrameAt(time);
                        for (int i = 0; i <= target; i++)
                            codec.GetPixels(info, sk.GetPixels(), new SKCodecOptions(i, i == 0 ? -1 : i - 1));
                    }
                    else
                        codec.GetPixels(info, sk.GetPixels());
                    using (var frame = new Bitmap(sk.Copy()))
                        canvas.DrawBitmap(frame, x, y, paint);
                }
            }
        }
    }
}
