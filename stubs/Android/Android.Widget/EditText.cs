// Stand-in for Android.Widget.EditText (Mono.Android): a TextView the user types into (tests set Text).
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; Clickable = true; }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; Clickable = true; }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = true; Clickable = true; }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public void SetSelection(int index) { SelectionStart = SelectionEnd = System.Math.Min(index, Text.Length); }

        public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
    }
}
