// Stand-in for Android.Graphics.Format (Mono.Android): android.graphics.PixelFormat's constants.
namespace Android.Graphics
{
    /// <summary>
    /// Holds only some PixelFormat constants.
    /// </summary>
    public enum Format
    {
        Translucent = -3,
        Transparent = -2,
        Opaque = -1,
        Unknown = 0,
        Rgba8888 = 1,
        Rgbx8888 = 2,
        Rgb888 = 3,
        Rgb565 = 4,
    }
}
