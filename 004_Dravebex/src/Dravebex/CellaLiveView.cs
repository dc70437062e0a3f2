/*
 * Shows live frames from the device in EyetrackUtils.qlDevice on top of the base CellaView
 * drawing. Run starts a background Java thread that polls the device about every 50 ms and copies
 * each frame's pixels into bitmapFrame. It then asks the UI thread to redraw, and OnDraw paints
 * that bitmap. bitmapFrame is shared between the worker thread and OnDraw. The loop ends when
 * Running is cleared, either by Dispose or when the owning activity is finishing or destroyed.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Content.Res;
using Android.Content;
using Android.Util;
using Android.Runtime;
//using Norberia.Core;
using Com.Eyetechds.Quicklink;
using Java.Lang;
using Android.App;
using Java.Nio;

namespace DraveBex
{
    public class CellaLiveView : Base.CellaView, IRunnable
    {
        private Android.App.Activity parentActivity;
        private Bitmap bitmapFrame;

        public bool Running
        {
            get { return running; }
            set { running = value; }
        }

        private bool running;
        public CellaLiveView(Android.App.Activity context)
            : base(context)
        {
            this.parentActivity = context;
            Initialize();
        }

        /// <summary>
        /// Copies state from an existing CellaView through the base class before the black
        /// background is applied.
        /// </summary>
        public CellaLiveView(Android.App.Activity context, Base.CellaView toInizialize)
            : base(context)
        {
            this.parentActivity = context;
            base.cloneCop(toInizialize);
            Initialize();
        }

        public CellaLiveView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(); }


        public CellaLiveView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { Initialize();}



        private void Initialize()
        {
            SetBackgroundColor(Color.Black);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // Both branches draw the base view. The frame bitmap is added only while a device
            // exists and a frame has arrived, and it is stretched into the inherited contenuti
            // rectangle.
            if (EyetrackUtils.qlDevice == null)
                base.OnDraw(canvas);
            else
            {
                base.OnDraw(canvas);
                if (bitmapFrame != null)
                {
                    canvas.DrawBitmap(bitmapFrame, null, contenuti, new Paint());
                }                
            }
        }


        /// <summary>
        /// This method is async but contains no await, so it runs synchronously on the worker
        /// thread. The pixel copy therefore finishes before the caller's using block disposes the
        /// frame.
        /// </summary>
        protected async void CalcolaFrame(QLFrameData frameData)
        {
            // The bitmap is created from the first frame's full size and rebuilt only after it has
            // been recycled. The low-density DisplayMetrics is used only for that creation.
            if (bitmapFrame == null || bitmapFrame.IsRecycled)
            {
                DisplayMetrics bitmapFrameMetric = new DisplayMetrics 
                { 
                    DensityDpi = DisplayMetricsDensity.Low 
                };

                bitmapFrame = Bitmap.CreateBitmap(bitmapFrameMetric, frameData.ImageData.Width, frameData.ImageData.Height, Bitmap.Config.Argb8888);
            }

            try
            {
                // Each frame resizes the bitmap to a quarter of the image width and half its
                // height before copying. For example, a 1280×1024 image gives 320×512.
                bitmapFrame.Width = frameData.ImageData.Width / 4;
                bitmapFrame.Height = frameData.ImageData.Height / 2;


                // Rewind resets the buffer position to zero so the copy reads from the start. If
                // the buffer is too small, the exception is caught and the bitmap keeps its
                // previous pixels.
                bitmapFrame.CopyPixelsFromBuffer(frameData.ImageData.PixelData.Rewind());
                
            }
            catch (System.Exception)
            {
                Console.Out.WriteLine("Buffer not large enough for pixels");
            }

            // Invalidate must run on the UI thread, but this method runs on the worker thread.
            parentActivity.RunOnUiThread(() => { Invalidate(); });
        }

        public void Run()
        {
            Running = true;

            new Java.Lang.Thread(() =>
            {
                while (Running)
                {
                    // Checked before each poll so the thread stops by itself once the activity
                    // goes away.
                    if(parentActivity.IsFinishing || parentActivity.IsDestroyed)
                    {
                        Running = false;
                        return;
                    }

                    Java.Lang.Thread.Sleep(50); //at least try not to freeze the UI

                    // Frames are requested only while the device status reads 3. The using block
                    // disposes each frame after its pixels have been copied.
                    if (EyetrackUtils.qlDevice != null && EyetrackUtils.qlDevice.Status.Get() == 3)
                    {
                        using (QLFrameData data = EyetrackUtils.qlDevice.GetFrame(50))
                        {
                            if (data != null && data.ImageData != null && data.ImageData.PixelData != null)
                            {
                                CalcolaFrame(data);
                            }
                        }

                        
                    }
                }
            }).Start();


        }

        /// <summary>
        /// Clearing Running lets the worker loop exit at its next check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Running = false;
            base.Dispose(disposing);
        }
    };
}
