/*
 * Draws a rectangle outline while dragging. touchDown fixes one corner, then touchMove and touchUp
 * each clear the path and rebuild it as one rectangle from that corner to the current point. As a
 * result, draw only ever shows the latest shape.
 */
using Android.Graphics;
namespace DialogoBuilderLib {
    /// <summary>
    /// normal square tool
    /// </summary>
    public class PainterSquare : IPainterTool {

        private float m_curX = 0;
        private float m_curY = 0;
        private bool m_hasDrawn = false;
        private Path m_penPath = new Path();
        private Paint m_penPaint = new Paint();

        public PainterSquare(int penSize, Color penColor)
        {
            m_penPaint.Color = penColor;
            m_penPaint.StrokeWidth = penSize;
            m_penPaint.SetStyle(Paint.Style.Stroke);
            m_penPaint.StrokeJoin = Paint.Join.Round;
            m_penPaint.StrokeCap = Paint.Cap.Round;
        }

        public int getTool()
        {
            return (int)ENUM_PAINT_TOOL.PAINT_TOOL_SQUARE;
        }

        public void draw(Canvas canvas)
        {
            if (canvas != null)
                canvas.DrawPath(m_penPath, m_penPaint);
        }

        public bool hasDraw()
        {
            return m_hasDrawn;
        }

        public void cleanAll()
        {
            m_penPath.Reset();
        }

        public void touchDown(float x, float y)
        {
            m_penPath.Reset();
            // Records the anchor corner, which stays fixed for the rest of the gesture because
            // touchMove never updates it.
            m_penPath.SetLastPoint(x, y);
            m_curX = x;
            m_curY = y;

        }

        public void touchMove(float x, float y)
        {
            // Resets first so that earlier rectangles from the drag do not pile up in the path.
            m_penPath.Reset();
            m_penPath.SetLastPoint(m_curX, m_curY);

            RectF rc = new RectF(m_curX, m_curY, (float)x, (float)y);
            m_penPath.AddRect(rc, Path.Direction.Cw);
            m_hasDrawn = true;

        }

        /// <summary>
        /// Repeats the move logic with the lift point, so the final rectangle spans from the anchor
        /// to the release point even without a preceding move.
        /// </summary>
        public void touchUp(float x, float y)
        {
            m_penPath.Reset();
            m_penPath.SetLastPoint(m_curX, m_curY);
            RectF rc = new RectF(m_curX, m_curY, (float)x, (float)y);
            m_penPath.AddRect(rc, Path.Direction.Cw);
        }
    }
}
