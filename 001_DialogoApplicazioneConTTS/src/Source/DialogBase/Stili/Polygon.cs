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
            CreaVertici(path, r, type + 3, i => 0.5f);
        }
    }
}
