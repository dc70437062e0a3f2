// Stand-in for Android.Views.SurfaceView (Mono.Android): a view drawn by its own code through its
// holder: LockCanvas gives a canvas on a bitmap of the view's size, UnlockCanvasAndPost shows it.
// The holder's callbacks hear of the surface when the view gets a size and when it leaves the window.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public class SurfaceView : View
    {
        readonly SurfaceHolder holder;
        Bitmap frame;

        public SurfaceView(Context context) : base(context) { holder = new SurfaceHolder(this); }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { holder = new SurfaceHolder(this); }

        public ISurfaceHolder Holder => holder;

        public bool ZOrderOnTop { get; private set; }

        public void SetZOrderOnTop(bool onTop) { ZOrderOnTop = onTop; }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            if (oldw == 0 && oldh == 0 && w > 0 && h > 0) foreach (var c in holder.Callbacks) c.SurfaceCreated(holder);
            if (w > 0 && h > 0) foreach (var c in holder.Callbacks) c.SurfaceChanged(holder, Format.Rgba8888, w, h);
        }

        protected internal override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            foreach (var c in holder.Callbacks) c.SurfaceDestroyed(holder);
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
            // The posted frame is drawn into the window's own canvas here. In Android, a
            // SurfaceView's surface is composited separately from the view hierarchy.
            if (frame != null) canvas.DrawBitmap(frame, 0, 0, null);
        }

        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            readonly SurfaceView view;
            internal readonly List<ISurfaceHolderCallback> Callbacks = new List<ISurfaceHolderCallback>();

            public SurfaceHolder(SurfaceView view) { this.view = view; Surface = new Surface(view); }

            public Surface Surface { get; }

            public void AddCallback(ISurfaceHolderCallback callback) { Callbacks.Add(callback); }

            public Canvas LockCanvas()
            {
                if (!Surface.IsValid) return null;
                locked = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
                return new Canvas(locked);
            }

            Bitmap locked;

            /// <summary>
            /// The canvas argument is ignored and the bitmap from the last LockCanvas is shown. In
            /// Android, the canvas passed in is what gets posted to the surface.
            /// </summary>
            public void UnlockCanvasAndPost(Canvas canvas)
            {
                view.frame = locked;
                view.Invalidate();
            }
        }
    }
}
