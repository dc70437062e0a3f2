// Stand-in for Android.Widget.AbsSeekBar (Mono.Android): a progress bar the user drags.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }

        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
