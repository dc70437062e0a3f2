/*
 * Draws a heart in a single variant, built from four cubic curves.
 */
using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Cuore.
    /// </summary>
    [Serializable]
    public class Heart : Shape
    {
        public Heart()
        {
        }

        public Heart(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 5;
        }

        public override int GetMaxType()
        {
            return 0;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            float l = r.Left, t = r.Top, w = r.Width(), h = r.Height();
            // The path starts at the top notch, at the centre and 25% down. It curves over the
            // left lobe to its outer edge at 30% height, down to the bottom point at the centre,
            // then mirrors on the right back to the notch.
            path.MoveTo(l + w / 2f, t + h * 0.25f);
            path.CubicTo(l + w * 0.5f, t, l, t, l, t + h * 0.3f);
            path.CubicTo(l, t + h * 0.6f, l + w * 0.4f, t + h * 0.8f, l + w / 2f, t + h);
            path.CubicTo(l + w * 0.6f, t + h * 0.8f, l + w, t + h * 0.6f, l + w, t + h * 0.3f);
            path.CubicTo(l + w, t, l + w * 0.5f, t, l + w / 2f, t + h * 0.25f);
            path.Close();
        }
    }
}
