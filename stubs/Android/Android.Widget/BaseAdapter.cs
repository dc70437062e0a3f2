// Stand-in for Android.Widget.BaseAdapter (Mono.Android): the base of the app's adapters.
// NotifyDataSetChanged makes the AdapterViews showing it rebuild their item views.
using System;
using Android.Views;

namespace Android.Widget
{
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        /// <summary>Raised by NotifyDataSetChanged; the AdapterViews showing this adapter listen.</summary>
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
    }
}
