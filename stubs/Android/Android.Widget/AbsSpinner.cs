// Stand-in for Android.Widget.AbsSpinner (Mono.Android): an AdapterView showing one chosen item.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public abstract class AbsSpinner : AdapterView
    {
        protected AbsSpinner(Context context) : base(context) { }

        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ISpinnerAdapter Adapter
        {
            get => RawAdapter as ISpinnerAdapter;
            set => RawAdapter = value;
        }
    }
}
