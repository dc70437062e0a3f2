/*
 * Draws an ellipse that fills the given rectangle, with a single variant in category 1.
 */
using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Ellisse inscritta nella cella.
    /// </summary>
    [Serializable]
    public class Oval : Shape
    {
        public Oval()
        {
        }

        public Oval(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 1;
        }

        public override int GetMaxType()
        {
            return 0;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // When the shape is not stretched, Shape passes a square rectangle, so this becomes a
            // circle.
            path.AddOval(r, Path.Direction.Cw);
        }
    }
}
