// Stand-in for Android.Graphics.BitmapFactory (Mono.Android): decodes images (PNG, JPEG, GIF, WEBP, BMP)
// through SkiaSharp. Returns null when the data cannot be decoded, as on Android.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public bool InMutable { get; set; }
            public Bitmap.Config InPreferredConfig { get; set; } = Bitmap.Config.Argb8888;
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (pathName == null || !System.IO.File.Exists(pathName)) { Fail(opts); return null; }
            try
            {
                using (var s = System.IO.File.OpenRead(pathName)) return DecodeStream(s, null, opts);
            }
            catch (IOException) { Fail(opts); return null; }
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);

        /// <summary>
        /// The resource is decoded at its pixel size, whereas Android by default scales a resource
        /// bitmap to the screen density.
        /// </summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            Stream s;
            try { s = res.OpenRawResource(id); }
            catch (Exception) { Fail(opts); return null; }
            using (s) return DecodeStream(s, null, opts);
        }

        public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            if (stream == null) { Fail(opts); return null; }
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            ms.Position = 0;
            using (var codec = SKCodec.Create(ms))
            {
                if (codec == null) { Fail(opts); return null; }
                var info = codec.Info;
                if (opts != null)
                {
                    opts.OutWidth = info.Width;
                    opts.OutHeight = info.Height;
                    opts.OutMimeType = "image/" + codec.EncodedFormat.ToString().ToLowerInvariant();
                    if (opts.InJustDecodeBounds) return null;
                }
                var full = SKBitmap.Decode(codec, new SKImageInfo(info.Width, info.Height, SKColorType.Bgra8888, SKAlphaType.Premul));
                if (full == null) { Fail(opts); return null; }
                var config = opts?.InPreferredConfig ?? Bitmap.Config.Argb8888;
                int sample = opts == null || opts.InSampleSize <= 1 ? 1 : opts.InSampleSize;
                // Android uses the largest power of two not above InSampleSize.
                int pow = 1;
                while (pow * 2 <= sample) pow *= 2;
                if (pow > 1)
                {
                    int w = Math.Max(1, info.Width / pow), h = Math.Max(1, info.Height / pow);
                    var scaled = full.Resize(new SKImageInfo(w, h, SKColorType.Bgra8888, SKAlphaType.Premul), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.None));
                    full.Dispose();
                    full = scaled;
                    if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; }
                }
                return new Bitmap(full, config, opts?.InMutable ?? false);
            }
        }

        private static void Fail(Options opts)
        {
            if (opts != null) { opts.OutWidth = -1; opts.OutHeight = -1; opts.OutMimeType = null; }
        }
    }
}
