// Stand-in for Android.Widget.RadioGroup (Mono.Android): a LinearLayout whose radio buttons are checked one at a time.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>The id of the checked radio button of the group, -1 if none.</summary>
        public int CheckedRadioButtonId
        {
            get
            {
                foreach (RadioButton b in Buttons())
                    if (b.Checked)
                        return b.Id;
                return -1;
            }
        }

        internal void UncheckOthers(RadioButton checkedButton)
        {
            foreach (RadioButton b in Buttons())
                if (b != checkedButton && b.Checked)
                    b.Checked = false;
        }

        System.Collections.Generic.IEnumerable<RadioButton> Buttons()
        {
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton b)
                    yield return b;
        }
    }
}
