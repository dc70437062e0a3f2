/*
 * Shows calibration points one at a time on a black background. After construction, Avvia computes
 * the relative positions for the requested count and starts a chain of delayed Prossimo calls.
 * Each call advances the index and redraws, and OnDraw paints only the current point in yellow.
 * Once the index passes the last point, nothing more is drawn and the conclusa action runs once.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.Views;

namespace DialogoBuilderLib
{
    /// <summary>
    /// La vista della calibrazione: i punti da guardare, uno per volta, su una griglia regolare dello schermo.
    /// </summary>
    public class CalibrazioneView : View
    {
        /// <summary>
        /// Milliseconds each point stays on screen before the next Prossimo call.
        /// </summary>
        public const int TEMPO_PUNTO = 1500;

        List<PointF> punti = new List<PointF>();
        int numeroPunti;
        /// <summary>
        /// -1 means no point is shown yet; a value equal to punti.Count means calibration is over.
        /// </summary>
        int attuale = -1;
        Action conclusa;

        public CalibrazioneView(Context context, int numeroPunti, Action conclusa) : base(context)
        {
            this.numeroPunti = numeroPunti;
            this.conclusa = conclusa;
            SetBackgroundColor(Color.Black);
        }

        //posizioni relative (0..1) dei punti: 1 al centro, 5 agli angoli e al centro, 9 e 16 in griglia
        static List<PointF> Posizioni(int n)
        {
            List<PointF> l = new List<PointF>();
            if (n == 1)
                l.Add(new PointF(0.5f, 0.5f));
            else if (n == 5)
            {
                l.Add(new PointF(0.1f, 0.1f)); l.Add(new PointF(0.9f, 0.1f)); l.Add(new PointF(0.5f, 0.5f));
                l.Add(new PointF(0.1f, 0.9f)); l.Add(new PointF(0.9f, 0.9f));
            }
            else
            {
                // Any count other than 1 or 5 builds a square grid: 9 gives 3 per side, every
                // other value gives 4 per side, so 16 points. With 3 per side, column 1 is at 0.1
                // + 0.8 × 1/2 = 0.5.
                int lato = n == 9 ? 3 : 4;
                for (int r = 0; r < lato; r++)
                    for (int c = 0; c < lato; c++)
                        l.Add(new PointF(0.1f + 0.8f * c / (lato - 1), 0.1f + 0.8f * r / (lato - 1)));
            }
            return l;
        }

        /// <summary>
        /// Calibration starts only when this is called; calling it again rebuilds the points and
        /// starts over from the first.
        /// </summary>
        public void Avvia()
        {
            punti = Posizioni(numeroPunti);
            attuale = -1;
            Prossimo();
        }

        void Prossimo()
        {
            // With 5 points, the calls at 0, 1500, 3000, 4500 and 6000 ms show the points, and the
            // call at 7500 ms raises the index to 5 and runs conclusa.
            attuale++;
            Invalidate();
            if (attuale < punti.Count)
                PostDelayed(Prossimo, TEMPO_PUNTO);
            else
                conclusa();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (attuale >= 0 && attuale < punti.Count)
                DisegnaPunto(canvas, punti[attuale], Width, Height, Color.Yellow);
        }

        static void DisegnaPunto(Canvas canvas, PointF p, int w, int h, Color colore)
        {
            Paint paint = new Paint();
            paint.Color = colore;
            paint.AntiAlias = true;
            // Relative positions are scaled to the view size; the radius is the shorter side over
            // 40, at least 4 px, so 800×480 gives 12.
            canvas.DrawCircle(p.X * w, p.Y * h, Math.Max(4, Math.Min(w, h) / 40f), paint);
        }
    }
}
