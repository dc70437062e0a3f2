// Stand-in for Android.Graphics.Shader (Mono.Android): the base of gradients, handed on to SkiaSharp's SKShader.
using SkiaSharp;

namespace Android.Graphics
{
    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp = 0, Repeat = 1, Mirror = 2 }

        internal virtual SKShader ToSk() => null;

        internal static SKShaderTileMode Tile(TileMode m) =>
            m == TileMode.Repeat ? SKShaderTileMode.Repeat : m == TileMode.Mirror ? SKShaderTileMode.Mirror : SKShaderTileMode.Clamp;
    }
}
