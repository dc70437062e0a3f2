// Stand-in for Android.Widget.AbsSeekBar (Mono.Android): a progress bar the user drags.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }

        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The finger on the bar moves the thumb: the progress where it touches, from the user.</summary>
        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            if (!Enabled) return false;
            int track = Width - PaddingLeft - PaddingRight;
            float fraction = track > 0 ? (e.GetX() - PaddingLeft) / track : 0;
            SetProgress((int)System.Math.Round(System.Math.Max(0f, System.Math.Min(1f, fraction)) * Max), true);
            return true;
        }
    }
}
