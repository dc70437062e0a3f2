// Stand-in for Android.Graphics.LinearGradient (Mono.Android): a linear gradient (SKShader).
using SkiaSharp;

namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        private readonly float x0, y0, x1, y1;
        private readonly int[] colors;
        private readonly float[] positions;
        private readonly TileMode tile;

        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile)
            : this(x0, y0, x1, y1, new[] { color0, color1 }, null, tile) { }

        /// <summary>
        /// Android throws for fewer than two colours or unequal positions length; this stub checks
        /// neither.
        /// </summary>
        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
        {
            this.x0 = x0; this.y0 = y0; this.x1 = x1; this.y1 = y1;
            this.colors = (int[])colors.Clone();
            this.positions = positions == null ? null : (float[])positions.Clone();
            this.tile = tile;
        }

        internal override SKShader ToSk() => SKShader.CreateLinearGradient(new SKPoint(x0, y0), new SKPoint(x1, y1),
            System.Array.ConvertAll(colors, c => new SKColor((uint)c)), positions, Tile(tile));
    }
}
