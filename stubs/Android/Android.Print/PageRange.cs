// Stand-in for Android.Print.PageRange (Mono.Android): a range of pages, first and last inclusive.
namespace Android.Print
{
    public sealed class PageRange : Java.Lang.Object
    {
        public PageRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }

        public int End { get; }
    }
}
