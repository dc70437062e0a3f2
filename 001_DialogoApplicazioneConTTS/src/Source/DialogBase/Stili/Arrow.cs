/*
 * Draws an arrow from a fixed outline of seven points; the type mirrors or rotates it to point in
 * one of four directions.
 */
using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Freccia; il tipo sceglie la direzione.
    /// </summary>
    [Serializable]
    public class Arrow : Shape
    {
        public Arrow()
        {
        }

        public Arrow(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 3;
        }

        public override int GetMaxType()
        {
            return 3;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // tipo 0: destra, 1: sinistra, 2: su, 3: giù
            float l = r.Left, t = r.Top, w = r.Width(), h = r.Height();
            // Seven (u, v) pairs in unit coordinates trace an arrow pointing right: the shaft runs
            // from v 0.25 to 0.75, and the head starts at u 0.6 and ends at the tip (1, 0.5).
            float[] punti = { 0f, 0.25f, 0.6f, 0.25f, 0.6f, 0f, 1f, 0.5f, 0.6f, 1f, 0.6f, 0.75f, 0f, 0.75f };
            for (int i = 0; i < punti.Length; i += 2)
            {
                float u = punti[i], v = punti[i + 1];
                float px, py;
                // Type 1 mirrors u. Type 2 maps the tip (1, 0.5) to (0.5, 0), so the arrow points
                // up. Type 3 maps it to (0.5, 1), pointing down. Any other type falls to default
                // and points right.
                switch (type)
                {
                    case 1: px = 1 - u; py = v; break;
                    case 2: px = v; py = 1 - u; break;
                    case 3: px = v; py = u; break;
                    default: px = u; py = v; break;
                }
                if (i == 0)
                    path.MoveTo(l + px * w, t + py * h);
                else
                    path.LineTo(l + px * w, t + py * h);
            }
            path.Close();
        }
    }
}
