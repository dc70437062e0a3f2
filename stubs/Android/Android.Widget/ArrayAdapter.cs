// Stand-in for Android.Widget.ArrayAdapter<T> (Mono.Android): an adapter over a list of items; its
// item view is the layout resource given, whose TextView shows the item's text.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter<T> : BaseAdapter, IFilterable
    {
        readonly List<T> items;
        readonly int resource;
        readonly int textViewResourceId;

        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, new List<T>()) { }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, new List<T>(objects)) { }

        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) : this(context, resource, new List<T>(objects))
        {
            this.textViewResourceId = textViewResourceId;
        }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            Context = context;
            resource = textViewResourceId;
            items = new List<T>(objects);
        }

        public Context Context { get; }

        public override int Count => items.Count;

        public override Java.Lang.Object GetItem(int position) => ToJava(items[position]);

        static Java.Lang.Object ToJava(T item) => item as Java.Lang.Object ?? (item == null ? null : new Java.Lang.String(item.ToString()));

        public override long GetItemId(int position) => position;

        public void Add(T item) { items.Add(item); NotifyDataSetChanged(); }

        public void Clear() { items.Clear(); NotifyDataSetChanged(); }

        /// <summary>
        /// Gives no filter, unlike Android's ArrayAdapter, whose Filter is a working filter that
        /// matches items by the start of their text.
        /// </summary>
        public virtual Filter Filter => null;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
            var text = textViewResourceId != 0 ? view.FindViewById(textViewResourceId) as TextView : view as TextView;
            // If the view holds no TextView at that id, or is not itself a TextView, the text is
            // simply left unset here; Android's ArrayAdapter throws instead.
            if (text != null) text.Text = items[position]?.ToString();
            return view;
        }
    }
}
