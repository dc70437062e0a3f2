// Stand-in for Android.Graphics.SweepGradient (Mono.Android): a sweep (angular) gradient (SKShader).
using SkiaSharp;

namespace Android.Graphics
{
    public class SweepGradient : Shader
    {
        private readonly float cx, cy;
        private readonly int[] colors;
        private readonly float[] positions;

        /// <summary>
        /// Android rejects under two colours or mismatched positions; this stub doesn't.
        /// </summary>
        public SweepGradient(float cx, float cy, int[] colors, float[] positions)
        {
            this.cx = cx; this.cy = cy;
            this.colors = (int[])colors.Clone();
            this.positions = positions == null ? null : (float[])positions.Clone();
        }

        internal override SKShader ToSk() => SKShader.CreateSweepGradient(new SKPoint(cx, cy),
            System.Array.ConvertAll(colors, c => new SKColor((uint)c)), positions);
    }
}
