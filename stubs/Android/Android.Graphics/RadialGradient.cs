// Stand-in for Android.Graphics.RadialGradient (Mono.Android): a radial two-colour gradient (SKShader).
using SkiaSharp;

namespace Android.Graphics
{
    public class RadialGradient : Shader
    {
        private readonly float cx, cy, radius;
        private readonly int centerColor, edgeColor;
        private readonly TileMode tile;

        /// <summary>
        /// Android rejects a radius of 0 or less; this stub accepts any.
        /// </summary>
        public RadialGradient(float centerX, float centerY, float radius, int centerColor, int edgeColor, TileMode tileMode)
        {
            cx = centerX; cy = centerY; this.radius = radius; this.centerColor = centerColor; this.edgeColor = edgeColor; tile = tileMode;
        }

        internal override SKShader ToSk() => SKShader.CreateRadialGradient(new SKPoint(cx, cy), radius,
            new[] { new SKColor((uint)centerColor), new SKColor((uint)edgeColor) }, null, Tile(tile));
    }
}
