using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Rettangolo con angoli arrotondati; il tipo sceglie il raggio degli angoli.
    /// </summary>
    [Serializable]
    public class Rounded : Shape
    {
        public Rounded()
        {
        }

        public Rounded(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 0;
        }

        public override int GetMaxType()
        {
            return 3;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // tipo 0: angoli appena arrotondati ... tipo 3: angoli molto arrotondati
            float raggio = Math.Min(r.Width(), r.Height()) * 0.06f * (type + 1);
            path.AddRoundRect(r, raggio, raggio, Path.Direction.Cw);
        }
    }
}
