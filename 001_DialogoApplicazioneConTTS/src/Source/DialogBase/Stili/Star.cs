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
            CreaVertici(path, r, (type + 5) * 2, i => i % 2 == 0 ? 0.5f : 0.22f);   // punte e rientranze alternate
        }
    }
}
