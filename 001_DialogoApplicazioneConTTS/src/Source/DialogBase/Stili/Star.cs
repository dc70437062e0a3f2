using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Stella; il tipo sceglie il numero di punte (da 5 a 8).
    /// </summary>
    [Serializable]
    public class Star : Shape
    {
        public Star()
        {
        }

        public Star(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 7;
        }

        public override int GetMaxType()
        {
            return 3;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // tipo 0: 5 punte ... tipo 3: 8 punte
            int punte = type + 5;
            float cx = r.CenterX(), cy = r.CenterY();
            for (int i = 0; i < punte * 2; i++)
            {
                float fattore = i % 2 == 0 ? 0.5f : 0.22f;
                double angolo = -Math.PI / 2 + i * Math.PI / punte;
                float x = cx + (float)Math.Cos(angolo) * r.Width() * fattore;
                float y = cy + (float)Math.Sin(angolo) * r.Height() * fattore;
                if (i == 0)
                    path.MoveTo(x, y);
                else
                    path.LineTo(x, y);
            }
            path.Close();
        }
    }
}
