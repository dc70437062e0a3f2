// Stand-in for Android.Print.PageRange (Mono.Android): a range of pages, first and last inclusive.
namespace Android.Print
{
    public sealed class PageRange : Java.Lang.Object
    {
        public static readonly PageRange AllPages = new PageRange(0, int.MaxValue);

        public PageRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }

        public int End { get; }
    }
}
