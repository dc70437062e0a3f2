// Stand-in for Android.Widget.ProgressBar (Mono.Android): shows progress between 0 and Max.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        int progress;

        public ProgressBar(Context context) : base(context) { }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Max = attrs?.GetAttributeIntValue(LayoutInflater.AndroidNs, "max", 100) ?? 100;
            progress = attrs?.GetAttributeIntValue(LayoutInflater.AndroidNs, "progress", 0) ?? 0;
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public virtual int Max { get; set; } = 100;

        /// <summary>The progress, kept within 0..Max; a change calls OnProgressRefresh.</summary>
        public virtual int Progress
        {
            get => progress;
            set => SetProgress(value, false);
        }

        /// <summary>A new progress, by the program or by the user (a drag on a seek bar).</summary>
        internal void SetProgress(int value, bool fromUser)
        {
            int v = Math.Max(0, Math.Min(Max, value));
            if (v == progress) return;
            progress = v;
            OnProgressRefresh(v, fromUser);
            Invalidate();
        }

        public int SecondaryProgress { get; set; }

        internal virtual void OnProgressRefresh(int progress, bool fromUser) { }
    }
}
