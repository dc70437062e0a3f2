/*
 * Draws a folder outline in a single variant: a tab along the top left and a rectangular body
 * below it.
 */
using System;
using Android.Graphics;

namespace Base
{
    /// <summary>
    /// Cartella.
    /// </summary>
    [Serializable]
    public class Folder : Shape
    {
        public Folder()
        {
        }

        public Folder(int type)
            : base(type)
        {
        }

        public override int GetCategoryIdentifier()
        {
            return 6;
        }

        public override int GetMaxType()
        {
            // Only type 0 exists.
            return 0;
        }

        protected override void CreaForma(Path path, RectF r)
        {
            // cartella: linguetta in alto a sinistra e corpo rettangolare
            float l = r.Left, t = r.Top, w = r.Width(), h = r.Height();
            // The tab is 15% of the height. The top edge runs to 40% of the width and slopes down
            // to 50%, where the body's top starts at the tab depth; with h 100, the body's top is
            // at 15.
            float linguetta = h * 0.15f;
            path.MoveTo(l, t);
            path.LineTo(l + w * 0.4f, t);
            path.LineTo(l + w * 0.5f, t + linguetta);
            path.LineTo(l + w, t + linguetta);
            path.LineTo(l + w, t + h);
            path.LineTo(l, t + h);
            path.Close();
        }
    }
}
