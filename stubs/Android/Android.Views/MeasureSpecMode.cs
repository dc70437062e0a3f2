// Stand-in for Android.Views.MeasureSpecMode (Mono.Android): View.MeasureSpec modes (real values).
namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000),
    }
}
