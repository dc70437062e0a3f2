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
        internal int SelectionEnd { get; private set; }

        /// <summary>A new text puts the cursor at its start, as Android's setText does.</summary>
        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            SelectionStart = SelectionEnd = 0;
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
        }

        /// <summary>Moves the cursor; out of 0..Text.Length it throws, as Android's Selection does.</summary>
        public void SetSelection(int index) => SetSelection(index, index);

        public void SetSelection(int start, int stop)
        {
            if (start < 0 || stop < 0 || start > Text.Length || stop > Text.Length)
                throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + Text.Length);
            SelectionStart = start;
            SelectionEnd = stop;
        }
    }
}
