/*
 * Draws a speech bubble: a rounded body in the top 80% of the cell, plus a triangular tail
 * reaching the bottom edge on the side the type chooses.
 */
using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Fumetto; il tipo sceglie il lato della punta.
    /// </summary>
    [Serializable]
    public class Comics : Shape
    {
        public Comics()
        {
        }

        public Comics(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 4;
        }

        public override int GetMaxType()
        {
            return 1;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // fumetto: riquadro arrotondato con la punta in basso (tipo 0 a sinistra, 1 a destra)
            float h = r.Height() * 0.8f;
            RectF corpo = new RectF(r.Left, r.Top, r.Right, r.Top + h);
            // The corner radius is 20% of the body's shorter side.
            float raggio = Math.Min(corpo.Width(), corpo.Height()) * 0.2f;
            path.AddRoundRect(corpo, raggio, raggio, Path.Direction.Cw);
            // The tail base starts at 65% of the width for type 1 and at 20% otherwise, and is 15%
            // wide. With width 100 and type 0, the base spans 20–35 and the tip sits at 5.
            float baseX = type == 1 ? r.Left + r.Width() * 0.65f : r.Left + r.Width() * 0.2f;
            float puntaX = type == 1 ? r.Right - r.Width() * 0.05f : r.Left + r.Width() * 0.05f;
            // The tail starts one unit above the body's bottom edge, so it overlaps the body.
            path.MoveTo(baseX, corpo.Bottom - 1);
            path.LineTo(puntaX, r.Bottom);
            path.LineTo(baseX + r.Width() * 0.15f, corpo.Bottom - 1);
            path.Close();
        }
    }
}
