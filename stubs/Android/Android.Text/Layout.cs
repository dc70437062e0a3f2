// Stand-in for Android.Text.Layout (Mono.Android): the lines of a TextView's text.
namespace Android.Text
{
    public class Layout : Java.Lang.Object
    {
        readonly Android.Widget.TextView view;

        internal Layout(Android.Widget.TextView view) { this.view = view; }

        /// <summary>The top of a line, in pixels (lines are TextSize * 1.2 high).</summary>
        public int GetLineTop(int line) => view.PaddingTop + (int)(line * view.TextSize * 1.2f);
    }
}
