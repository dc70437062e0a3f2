// Stand-in for Android.Views.WindowManagerLayoutParams (Mono.Android): a window's attributes.
namespace Android.Views
{
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }

        public WindowManagerFlags Flags { get; set; }
        public SoftInput SoftInputMode { get; set; }
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}
