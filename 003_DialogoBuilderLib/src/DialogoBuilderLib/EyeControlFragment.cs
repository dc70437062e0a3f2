/*
 * Live full-screen view of the tracker's gaze point. The fragment's only view is a private
 * SurfaceView that runs its own Java thread between OnResume and OnPause. On each pass the thread
 * asks qlDevice (shared through QLFragment) for a frame and turns the weighted gaze point into
 * canvas pixels. It then redraws a grey background, a red-bordered 100-pixel grid, a red dot at
 * the gaze point and a line of text with x, y and focus. OnPause clears the running flag and joins
 * the thread, so drawing has stopped before the fragment pauses, and the next OnResume starts a
 * new thread.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Util;
using Java.Text;
using Android.Content;
using Com.Eyetechds.Quicklink;
using Android.Widget;
using Android.Graphics;
//using Android.Hardware.Display;
using Android.Util;
using Base;

namespace DialogoBuilderLib
{
    public class EyeControlFragment : QLFragment
    {
        private EyeControlSurfaceView surfaceView = null;

        private class EyeControlSurfaceView : SurfaceView, Java.Lang.IRunnable
        {
            private ISurfaceHolder surfaceHolder;
            private Java.Lang.Thread thread = null;
            /// <summary>
            /// volatile so the render thread sees the change made by OnPauseSurfaceView on the UI
            /// thread and leaves its loop.
            /// </summary>
            private volatile bool running = false;
            private Bitmap mPointer;
            private Bitmap background;
            Paint paint = new Paint();
            private int fontSize = 20;
            /// <summary>
            /// Converts 20 and 10 density-independent pixels to physical pixels with
            /// DialogUtils.dm; at a density of 2.0 they become 40 and 20 pixels, so text and dot
            /// keep their size across screens.
            /// </summary>
            private float fontSizeDp = TypedValue.ApplyDimension(ComplexUnitType.Dip, 20f, DialogUtils.dm);
            private int circleRadius = 10;
            private float circleRadiusDp = TypedValue.ApplyDimension(ComplexUnitType.Dip, 10f, DialogUtils.dm);
            private EyeControlFragment parent;

            public EyeControlSurfaceView(Context context, EyeControlFragment ecf) : base(context)
            {
                surfaceHolder = this.Holder;
                mPointer = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.pointer);
                background = generateRadialGradientBitmap();
                parent = ecf;
            }

            public void OnResumeSurfaceView()
            {
                running = true;
                thread = new Java.Lang.Thread(this);
                thread.Start();
            }

            public void OnPauseSurfaceView()
            {
                // Join is retried until it succeeds, so this returns only after Run has finished
                // and no longer draws on the surface.
                bool retry = true;
                running = false;
                while (retry)
                {
                    try
                    {
                        thread.Join();
                        retry = false;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public void Run()
            {
                QLFrameData qlFrame = new QLFrameData();
                DecimalFormat df = new DecimalFormat("#.0");

                double x = 0;
                double y = 0;
                int w;
                int h;
                String visualGazeData = "";

                while (running)
                {
                    // Blocks for up to the given timeout waiting for the next frame; a null result
                    // is reported with the device's last error instead of coordinates.
                    qlFrame = qlDevice.GetFrame(1000);

                    if (qlFrame != null)
                    {
                        // A point is used only when it is valid and at least one eye is
                        // calibrated; otherwise the dot falls back to 0,0, the top-left corner.
                        if (qlFrame.WeightedGazePoint.Valid && (qlFrame.LeftEye.Calibrated || qlFrame.RightEye.Calibrated))
                        {
                            x = qlFrame.WeightedGazePoint.X;
                            y = qlFrame.WeightedGazePoint.Y;
                        }
                        else
                        {
                            x = 0;
                            y = 0;
                        }
                        // Values beyond ±200 are replaced by -99, which puts the dot off the left
                        // or top edge: on a 1000-pixel-wide canvas, -99 maps to -990.
                        if (System.Math.Abs(x) > 200)
                            x = -99;
                        if (System.Math.Abs(y) > 200)
                            y = -99;

                        // Allows us to do a visual check of the reported gaze point on the screen
                        visualGazeData = ("x = " + df.Format(x) + "; y = " + df.Format(y) +"; f = "+ df.Format(qlFrame.Focus));
                    }
                    else
                    {
                        visualGazeData = "Null Frame...: " + qlDevice.LastError;
                    }


                    // The surface can become invalid while the thread keeps looping, so this pass
                    // draws nothing unless it is valid.
                    if (surfaceHolder.Surface.IsValid)
                    {
                        Canvas canvas = surfaceHolder.LockCanvas();
                        h = canvas.Height;
                        w = canvas.Width;
                        // Gaze values are percentages of the canvas; x = 50 on a 1280-pixel-wide
                        // canvas gives 640.
                        x = x * w / 100;
                        y = y * h / 100;
                        
                        canvas.DrawRGB(192, 192, 192);
                        DrawGrid(canvas, paint);
                        DrawGrid(canvas, paint);
                        Paint visualEffect = new Paint();
                        visualEffect.Flags = PaintFlags.AntiAlias;
                        visualEffect.Color = Color.Red;
                        canvas.DrawCircle((float)x, (float)y, (float)circleRadiusDp, visualEffect);
                        if (visualGazeData != null && visualGazeData.Length > 0)
                        {
                            paint.TextSize = fontSizeDp;
                            paint.Color = Color.Black;
                            paint.SetStyle(Paint.Style.Fill);
                            paint.TextAlign = Paint.Align.Center;
                            // The text is centred on the canvas, over the grid.
                            canvas.DrawText(visualGazeData, canvas.Width / 2, canvas.Height / 2, paint);
                        }
                        // Posts the frame and releases the lock taken by LockCanvas; each
                        // LockCanvas needs this matching call.
                        surfaceHolder.UnlockCanvasAndPost(canvas);
                    }
                }
            }
            /// <summary>
            /// The red border is 8 pixels wide and inset by 4, so the whole stroke lies inside the
            /// canvas. The black 1-pixel lines then run every 100 pixels from 100, stop before the
            /// far edge and stay clear of the border.
            /// </summary>
            private void DrawGrid(Canvas canvas, Paint paint)
            {
                int width;
                int height;
                int gridMargin = 8;
                var rect = new Rect();

                width = canvas.Width;
                height = canvas.Height;

                paint.Color = Color.Red;
                paint.SetStyle(Paint.Style.Stroke);
                paint.StrokeWidth = gridMargin;

                rect.Set(gridMargin / 2, gridMargin / 2, width - gridMargin / 2, height - gridMargin / 2);
                canvas.DrawRect(rect, paint);

                paint.StrokeWidth = 1;
                paint.Color = Color.Black;

                for (int i = 100; i < height; i += 100)
                {
                    canvas.DrawLine(gridMargin, i, width - gridMargin, i, paint);
                }

                for (int i = 100; i < width; i += 100)
                {
                    canvas.DrawLine(i, gridMargin, i, height - gridMargin, paint);
                }
            }
            /// <summary>
            /// Builds an 800×800 bitmap with a white centre that fades to transparent at radius
            /// 400; Clamp keeps the outer colour past that radius.
            /// </summary>
            private Bitmap generateRadialGradientBitmap()
            {
                int size = 400;
                RadialGradient shader = new RadialGradient(size, size, size, Color.White, Color.Transparent, Shader.TileMode.Clamp);
                Paint paint = new Paint();
                paint.Dither = true;
                paint.SetShader(shader);
                Bitmap bitmap = Bitmap.CreateBitmap(size * 2, size * 2, Bitmap.Config.Argb8888);
                Canvas gradientCanvas = new Canvas(bitmap);
                gradientCanvas.DrawCircle(size, size, size, paint);
                return bitmap;
            }
        }


        public EyeControlFragment() : base()
        {
            objectName = "EyeControl";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The surface view is the whole fragment view and must exist before OnResume starts
            // its thread.
            surfaceView = new EyeControlSurfaceView(Activity, this);
            return surfaceView;
        }

        public override void OnResume()
        {
            base.OnResume();
            surfaceView.OnResumeSurfaceView();
        }

        public override void OnPause()
        {
            base.OnPause();
            surfaceView.OnPauseSurfaceView();
        }
    }
}
