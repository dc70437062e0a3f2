using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Poligono regolare; il tipo sceglie il numero di lati (da 3 a 8).
    /// </summary>
    [Serializable]
    public class Polygon : Shape
    {
        public Polygon()
        {
        }

        public Polygon(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 2;
        }

        public override int GetMaxType()
        {
            return 5;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // tipo 0: triangolo, 1: quadrato, 2: pentagono ... 5: ottagono
            int lati = type + 3;
            float cx = r.CenterX(), cy = r.CenterY();
            for (int i = 0; i < lati; i++)
            {
                double angolo = -Math.PI / 2 + i * 2 * Math.PI / lati;
                float x = cx + (float)Math.Cos(angolo) * r.Width() / 2f;
                float y = cy + (float)Math.Sin(angolo) * r.Height() / 2f;
                if (i == 0)
                    path.MoveTo(x, y);
                else
                    path.LineTo(x, y);
            }
            path.Close();
        }
    }
}
