/*
 * An ArrayAdapter of strings whose item views get the shared head font and white text before
 * ArrayAdapter fills in each string.
 */
using Android.Content;
using Android.Views;
using Java.Lang;
using Android.Widget;

namespace DraveBex
{
    public class SpinnerAdapter : ArrayAdapter<string>
    {
        int mViewResourceId;
        LayoutInflater mInflater;
        public SpinnerAdapter(Context ctx, int viewResourceId, string[] strings)
            : base(ctx, viewResourceId, strings)
        {
            mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            mViewResourceId = viewResourceId;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The freshly styled view goes to base.GetView as convertView, which reuses it and
            // sets its text. If the inflated root is not a TextView, the cast throws, the styling
            // is skipped and the error is swallowed.
            convertView = mInflater.Inflate(mViewResourceId, null);
            if (convertView != null)
            {
                try
                {
                    Base.DialogUtils.InitializeHeadFont((TextView)convertView, Base.DialogUtils.dm.WidthPixels);
                    ((TextView)convertView).SetTextColor(Android.Graphics.Color.White);
                }
                catch { }
            }
            return base.GetView(position, convertView, parent);
        }

    }
}
