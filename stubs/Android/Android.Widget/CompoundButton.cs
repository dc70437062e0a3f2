// Stand-in for Android.Widget.CompoundButton (Mono.Android): a button with a checked state; a click
// toggles it and raises CheckedChange.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context) { }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = attrs?.GetAttributeValue(LayoutInflater.AndroidNs, "checked") == "true";
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                Invalidate();
            }
        }

        void Toggle() { Checked = !Checked; }

        /// <summary>The drawable resource of the check mark (SetButtonDrawable).</summary>
        internal int ButtonDrawableResource { get; private set; }

        /// <summary>
        /// Only records the resource id and redraws; Android's SetButtonDrawable loads the drawable
        /// and shows it as the check mark.
        /// </summary>
        public void SetButtonDrawable(int resId) { ButtonDrawableResource = resId; Invalidate(); }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

            public bool IsChecked { get; }
        }
    }
}
