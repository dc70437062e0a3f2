using Android.Content;
using Android.Widget;

namespace DraveBex
{
    /// <summary>
    /// Superficie video del banco multimediale, grande quanto la cella del banco
    /// </summary>
    public class VideoBenchView : VideoView
    {
        public VideoBenchView(Context context, int left, int right, int top, int bottom) : base(context)
        {
            SetMinimumWidth(right - left);
            SetMinimumHeight(bottom - top);
        }
    }
}
