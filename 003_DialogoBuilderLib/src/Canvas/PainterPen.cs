/*
 * Builds and paints a freehand stroke. touchDown starts a new path at the finger, touchMove
 * extends it with smoothed curves, and touchUp ends it with a straight segment. draw then strokes
 * the path with rounded paint. The last accepted point carries over between calls, so each gesture
 * must begin with touchDown.
 */
using Android.Graphics;
using System;

namespace DialogoBuilderLib {

    /// <summary>
    /// normal pen tool
    /// </summary>
    class PainterPen : IPainterTool {

        private float m_curX = 0;
        private float m_curY = 0;
        private bool m_hasDrawn = false;
        private Path m_penPath = new Path();
        private Paint m_penPaint = new Paint();

        public PainterPen(int penSize, Color penColor)
        {
            m_penPaint.Color = penColor;
            m_penPaint.StrokeWidth = penSize;
            m_penPaint.SetStyle(Paint.Style.Stroke);
            m_penPaint.StrokeJoin = Paint.Join.Round;
            m_penPaint.StrokeCap = Paint.Cap.Round;
        }

        public int getTool()
        {
            return (int)ENUM_PAINT_TOOL.PAINT_TOOL_FREEHAND;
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
            m_penPath.MoveTo(x, y);
            m_curX = x;
            m_curY = y;

        }

        /// <summary>
        /// Moves smaller than this along both axes are skipped, and the last point stays unchanged.
        /// </summary>
        static float TOUCH_TOLERANCE = 4;
        public void touchMove(float x, float y)
        {
            float dx = Math.Abs(x - m_curX);
            float dy = Math.Abs(y - m_curY);

            if (dx >= TOUCH_TOLERANCE || dy >= TOUCH_TOLERANCE)
            {

                // Curves to the midpoint with the old point as control: moving from (10,0) to
                // (16,0) gives control (10,0) and end (13,0).
                m_penPath.QuadTo(m_curX, m_curY, (x + m_curX) / 2, (y + m_curY) / 2);
                m_hasDrawn = true;
                m_curX = x;
                m_curY = y;

            }

        }

        public void touchUp(float x, float y)
        {
            // Ends the stroke exactly at the lift point, which the midpoint curves stop short of.
            m_penPath.LineTo(x, y);
        }
    }
}
