// Stand-in for Android.Widget.RadioButton (Mono.Android): a compound button that a click checks but never unchecks.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                if (value && Parent is RadioGroup group)
                    group.UncheckOthers(this);
            }
        }

        public override bool PerformClick()
        {
            bool was = Checked;
            bool handled = base.PerformClick();
            // The base click may have toggled a checked button off, so it is checked again here;
            // Android's RadioButton never toggles itself off.
            if (was)
                Checked = true;
            return handled;
        }
    }
}
