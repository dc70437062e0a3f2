// Stand-in for Android.Views.Window (Mono.Android): the window of an activity or dialog. Its decor
// view holds the content; the stand-in lays it out at the device's screen size (or the size given
// with SetLayout) before each screen is shown.
using System;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        /// <summary>android.R.id.content: the frame that holds the content view.</summary>
        public const int IdAndroidContent = 0x01020002;

        readonly DecorViewGroup decor;
        readonly ContentFrame content;
        readonly bool fullScreen;

        internal Window(Context context, bool fullScreen = true)
        {
            Context = context;
            this.fullScreen = fullScreen;
            decor = new DecorViewGroup(context, this);
            content = new ContentFrame(context) { Id = IdAndroidContent };
            decor.AddView(content, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public Context Context { get; }

        public View DecorView => decor;

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public View FindViewById(int id) => decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)decor.FindViewById(id);

        public void SetContentView(int layoutResID)
        {
            content.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, content, true);
        }

        public void SetContentView(View view) =>
            SetContentView(view, view.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

        public void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            content.RemoveAllViews();
            content.AddView(view, @params);
        }

        /// <summary>The content view (the first child of the content frame), or null.</summary>
        internal View ContentView => content.ChildCount > 0 ? content.GetChildAt(0) : null;

        public void AddFlags(WindowManagerFlags flags) { Attributes.Flags |= flags; }

        public void SetSoftInputMode(SoftInput mode) { Attributes.SoftInputMode = mode; }

        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
            decor.RequestLayout();
        }

        public void SetBackgroundDrawable(Drawable drawable) { decor.Background = drawable; }

        /// <summary>Measures and places the views if something asked for it (Android's traversal).</summary>
        internal void LayoutIfNeeded()
        {
            if (!decor.LayoutRequested) return;
            var dm = Android.Util.DisplayMetrics.Device;
            int w = dm.WidthPixels, h = dm.HeightPixels;
            int ws, hs;
            if (fullScreen)
            {
                ws = View.MeasureSpec.MakeMeasureSpec(w, MeasureSpecMode.Exactly);
                hs = View.MeasureSpec.MakeMeasureSpec(h, MeasureSpecMode.Exactly);
            }
            else
            {
                int aw = Attributes.Width, ah = Attributes.Height;
                ws = aw >= 0 ? View.MeasureSpec.MakeMeasureSpec(aw, MeasureSpecMode.Exactly)
                    : View.MeasureSpec.MakeMeasureSpec(w, aw == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
                hs = ah >= 0 ? View.MeasureSpec.MakeMeasureSpec(ah, MeasureSpecMode.Exactly)
                    : View.MeasureSpec.MakeMeasureSpec(h, ah == ViewGroup.LayoutParams.MatchParent ? MeasureSpecMode.Exactly : MeasureSpecMode.AtMost);
            }
            decor.Measure(ws, hs);
            decor.Layout(0, 0, decor.MeasuredWidth, decor.MeasuredHeight);
        }

        /// <summary>Some view of the window asked to be drawn again.</summary>
        internal bool Dirty = true;

        Android.Graphics.Bitmap frame;

        /// <summary>What the window showed when last drawn (null before its first drawing).</summary>
        internal Android.Graphics.Bitmap Frame => frame;

        /// <summary>Draws the views (OnDraw of each, on a SkiaSharp bitmap of the window's size) if one was invalidated.</summary>
        internal void DrawIfNeeded()
        {
            if (!Dirty || decor.Width <= 0 || decor.Height <= 0) return;
            Dirty = false;
            if (frame == null || frame.Width != decor.Width || frame.Height != decor.Height)
            {
                frame?.Recycle();
                frame = Android.Graphics.Bitmap.CreateBitmap(decor.Width, decor.Height, Android.Graphics.Bitmap.Config.Argb8888);
            }
            using (var canvas = new Android.Graphics.Canvas(frame))
            {
                canvas.DrawColor(Android.Graphics.Color.White);
                decor.Draw(canvas);
            }
        }

        /// <summary>The root view of a window.</summary>
        internal sealed class DecorViewGroup : ViewGroup
        {
            public DecorViewGroup(Context context, Window window) : base(context) { Window = window; }
            public Window Window { get; }
        }

        sealed class ContentFrame : ViewGroup
        {
            public ContentFrame(Context context) : base(context) { }
        }
    }
}
