// Stand-in for Android.Graphics.Bitmap (Mono.Android): a pixel image, handed on to SkiaSharp's SKBitmap.
// As in Xamarin, Dispose only lets go of the peer: the pixels stay usable (caches keep disposed peers);
// Recycle frees them.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Alpha8 = 1, Rgb565 = 3, Argb4444 = 4, Argb8888 = 5, RgbaF16 = 6, Hardware = 7 }
        public enum CompressFormat { Jpeg = 0, Png = 1, Webp = 2 }

        internal SKBitmap SK { get; private set; }

        // The pixels, or Android's error for a recycled bitmap.
        internal SKBitmap Pixels(string use) => SK ?? throw new Java.Lang.RuntimeException(use + ": trying to use a recycled bitmap " + this);
        private readonly Config config;

        internal Bitmap(SKBitmap sk, Config config = Config.Argb8888, bool mutable = false)
        {
            SK = sk;
            this.config = config;
            IsMutable = mutable;
        }

        // Setting Width or Height reconfigures the bitmap in place (android.graphics.Bitmap.setWidth/setHeight):
        // the pixel bytes stay and are read with the new size; it must fit the bytes the bitmap has.
        public int Width { get => SK?.Width ?? 0; set => Reconfigure(value, Height); }
        /// <summary>
        /// A recycled bitmap reports 0 for its width and height here. Android instead logs a
        /// warning and returns the size the bitmap had.
        /// </summary>
        public int Height { get => SK?.Height ?? 0; set => Reconfigure(Width, value); }
        public bool IsRecycled => SK == null;
        public bool IsMutable { get; }

        private void Reconfigure(int width, int height)
        {
            var old = Live;
            if (!IsMutable) throw new Java.Lang.IllegalStateException("only mutable bitmaps may be reconfigured");
            var info = new SKImageInfo(width, height, old.ColorType, old.AlphaType);
            if (width <= 0 || height <= 0 || info.BytesSize > old.ByteCount)
                throw new Java.Lang.IllegalArgumentException("Bitmap not large enough to support new configuration");
            var sk = new SKBitmap(info);
            var bytes = old.Bytes;
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, sk.GetPixels(), info.BytesSize);
            sk.NotifyPixelsChanged();
            old.Dispose();
            SK = sk;
        }

        public void Recycle()
        {
            SK?.Dispose();
            SK = null;
        }

        // A new bitmap with this one's pixels (android.graphics.Bitmap.copy).
        public Bitmap Copy(Config config, bool isMutable) => new Bitmap(Live.Copy(), config, isMutable);

        public int GetPixel(int x, int y) => (int)(uint)Live.GetPixel(x, y);
        /// <summary>
        /// This stub writes even to an immutable bitmap and checks no bounds. Android throws
        /// IllegalStateException for an immutable bitmap and IllegalArgumentException for a pixel
        /// outside it.
        /// </summary>
        public void SetPixel(int x, int y, int color) => Live.SetPixel(x, y, new SKColor((uint)color));

        private SKBitmap Live => SK ?? throw new Java.Lang.IllegalStateException("Can't call on a recycled bitmap");

        // Encodes the image (PNG or JPEG; WEBP too) into the stream.
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Quality is not range-checked here. Android throws IllegalArgumentException for a
            // quality outside 0 to 100.
            var fmt = format == CompressFormat.Png ? SKEncodedImageFormat.Png
                    : format == CompressFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Webp;
            using (var image = SKImage.FromBitmap(Live))
            using (var data = image.Encode(fmt, quality))
            {
                if (data == null) return false;
                data.SaveTo(stream);
                stream.Flush();
                return true;
            }
        }

        /// <summary>
        /// Every config but Alpha8 is stored here as 32-bit premultiplied BGRA. Android keeps
        /// RGB_565 and ARGB_4444 at 2 bytes a pixel.
        /// </summary>
        private static SKImageInfo Info(int width, int height, Config config) =>
            new SKImageInfo(width, height, config == Config.Alpha8 ? SKColorType.Alpha8 : SKColorType.Bgra8888, SKAlphaType.Premul);

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            var sk = new SKBitmap(Info(width, height, config));
            sk.Erase(SKColors.Transparent);
            return new Bitmap(sk, config, true);
        }

        public static Bitmap CreateBitmap(Android.Util.DisplayMetrics display, int width, int height, Config config) =>
            CreateBitmap(width, height, config);

        public static Bitmap CreateBitmap(Bitmap src) => CreateBitmap(src, 0, 0, src.Width, src.Height);

        public static Bitmap CreateBitmap(Bitmap src, int x, int y, int width, int height)
        {
            // This always makes a new bitmap and accepts a width or height of zero or less.
            // Android returns src itself when src is immutable and the region covers all of it,
            // and it rejects a width or height below 1.
            if (x < 0 || y < 0 || x + width > src.Width || y + height > src.Height)
                throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            var sk = new SKBitmap(Info(width, height, src.config));
            src.Live.ExtractSubset(sk, new SKRectI(x, y, x + width, y + height));
            var copy = sk.Copy();
            sk.Dispose();
            return new Bitmap(copy, src.config, false);
        }

        // The region of src drawn through m (android.graphics.Bitmap.createBitmap with a Matrix).
        public static Bitmap CreateBitmap(Bitmap src, int x, int y, int width, int height, Matrix m, bool filter)
        {
            if (m == null || m.IsIdentity) return CreateBitmap(src, x, y, width, height);
            var region = CreateBitmap(src, x, y, width, height);
            var bounds = m.SK.MapRect(new SKRect(0, 0, width, height));
            int w = (int)System.Math.Round(bounds.Width), h = (int)System.Math.Round(bounds.Height);
            var dst = CreateBitmap(System.Math.Max(1, w), System.Math.Max(1, h), src.config);
            using (var canvas = new SKCanvas(dst.SK))
            using (var paint = new SKPaint { IsAntialias = filter })
            {
                canvas.Translate(-bounds.Left, -bounds.Top);
                var mm = m.SK;
                canvas.Concat(in mm);
                canvas.DrawBitmap(region.SK, 0, 0, paint);
            }
            region.Recycle();
            return dst;
        }

        // Raw pixel copies to/from a buffer, in the bitmap's own layout (4 bytes a pixel, 1 for Alpha8).
        public void CopyPixelsToBuffer(Java.Nio.Buffer dst) => ((Java.Nio.ByteBuffer)dst).PutBytes(Live.Bytes);

        public void CopyPixelsFromBuffer(Java.Nio.Buffer src)
        {
            var bytes = ((Java.Nio.ByteBuffer)src).GetBytes(Live.ByteCount);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, Live.GetPixels(), bytes.Length);
            Live.NotifyPixelsChanged();
        }
    }
}
