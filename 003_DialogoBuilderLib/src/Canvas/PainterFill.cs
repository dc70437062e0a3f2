/*
 * Flood-fills the area of a bitmap copy that shares the tapped pixel's colour, then paints that
 * area as points. touchUp reads the seed pixel into target and runs floodFill. floodFill recolours
 * the copy as it goes and stores each filled coordinate in riempimento. draw later replays those
 * coordinates on a canvas with the pen colour.
 */
using System.Collections.Generic;
using Android.Graphics;

namespace DialogoBuilderLib {
    /// <summary>
    /// fill
    /// </summary>
    public class PainterFill : IPainterTool {

        /// <summary>
        /// Mutable ARGB_8888 copy of the source bitmap. Filling writes into it, so filled pixels
        /// stop matching target and the scan ends. It stays null without a bitmap, and touchUp then
        /// does nothing.
        /// </summary>
        private Bitmap curr;
        private bool m_hasDrawn = false;
        private Paint m_fillPaint = new Paint();
        private int target;
        /// <summary>
        /// Filled pixel coordinates stored as flat x, y pairs (pixel (3,7) adds 3 then 7), the
        /// layout DrawPoints expects.
        /// </summary>
        List<float> riempimento = new List<float>();
        private int col;

        public PainterFill(Bitmap btm, Color penColor)
        {
            if (btm != null)
              curr = btm.Copy(Bitmap.Config.Argb8888, true);
            col = penColor.ToArgb();
            m_fillPaint.Color = penColor;
            // empty line around
            m_fillPaint.StrokeWidth = 0f;
            // With StrokeWidth 0, each point in draw is rendered as a single-pixel hairline dot.
            m_fillPaint.SetStyle(Paint.Style.FillAndStroke);
            m_fillPaint.StrokeJoin = Paint.Join.Round;
            m_fillPaint.StrokeCap = Paint.Cap.Round;
        }

        public int getTool()
        {
            return (int)ENUM_PAINT_TOOL.PAINT_TOOL_FILL;
        }
        
        public void draw(Canvas canvas)
        {
            if (canvas != null) {
                // Each x, y pair becomes one dot; an empty list draws nothing.
                canvas.DrawPoints(riempimento.ToArray(), m_fillPaint);
            }

        }

        public bool hasDraw()
        {
            return m_hasDrawn;
        }

        public void cleanAll()
        {
        }

        public void touchDown(float x, float y)
        {

        }

        public void touchMove(float x, float y)
        {

        }

        public void touchUp(float x, float y)
        {

            // creo la mappa  
            if (curr != null)
            {
                Point a = new Point((int)x, (int)y);
                // GetPixel needs x and y to lie inside the bitmap.
                target = curr.GetPixel((int)x, (int)y);
                // riempio la mappa   

                floodFill(a);

                m_hasDrawn = true;

            }
        }

        public void floodFill(Point node)
        {

            int w = curr.Width;
            int h = curr.Height;
            bool spanUp, spanDown;
            bool ct = false;
            // Skips the fill when the seed already equals the pen colour forced opaque, since
            // recolouring would then leave pixels still matching target.
            if (target != (col | unchecked((int)0xff000000)))
            {// se il colore di riempimento non è uguale a quello di destinazione

                Queue<Point> Q = new Queue<Point>();

                int cr = (col >> 16) & 0xff;
                int cg = (col >> 8) & 0xff;
                int cb = col & 0xff;

                // Fill colour is rebuilt from the pen's RGB channels with full alpha, so it
                // matches the opaque value tested above.
                Color c = Color.Rgb(cr, cg, cb);


                do
                {
                    int x = node.X, y = node.Y;

                    // Scanline step: walk left to the first pixel of the matching run on this row.
                    while (x > 0 && curr.GetPixel(x - 1, y) == target)
                    {
                        x--;
                    }

                    spanUp = spanDown = false;

                    // Fill rightwards until the run ends; each filled pixel no longer equals
                    // target.
                    while (x < w && curr.GetPixel(x, y) == target)
                    {
                        curr.SetPixel(x, y, c);
                        riempimento.Add(x);
                        riempimento.Add(y);

                        // spanUp queues one seed per contiguous matching run on the row above: it
                        // is set when a run starts and cleared when a non-matching pixel ends it.
                        // E.g. matches at x 2-4 and 7-8 give seeds (2,y-1) and (7,y-1).
                        if (!spanUp && y > 0 && curr.GetPixel(x, y - 1) == target)
                        {

                            Q.Enqueue(new Point(x, y - 1));
                            spanUp = true;
                        }
                        else if (spanUp && y > 0 && curr.GetPixel(x, y - 1) != target)
                        {

                            spanUp = false;
                        }
                        // Same one-seed-per-run rule for the row below, bounded by h - 1.
                        if (!spanDown && y < h - 1 && curr.GetPixel(x, y + 1) == target)
                        {
                            Q.Enqueue(new Point(x, y + 1));
                            spanDown = true;
                        }
                        else if (spanDown && y < h - 1 && curr.GetPixel(x, y + 1) != target)
                        {

                            spanDown = false;
                        }
                        x++;
                    }

                    ct = false;
                    // The loop ends when no seeds remain; otherwise the next seed becomes node.
                    if (Q.Count == 0)
                        ct = true;

                    if (Q.Count > 0)
                        node = Q.Dequeue();

                } while (ct != true);

            }
            // Releases the copy's native pixel memory after the fill, including when the fill was
            // skipped.
            curr.Recycle();
        }
    }
}
