// Stand-in for Android.Widget.CursorAdapter (Mono.Android): an adapter over the rows of a cursor;
// GetItem gives the cursor (its row is the one the adapter last bound).
using Android.Content;
using Android.Database;
using Android.Views;

namespace Android.Widget
{
    public abstract class CursorAdapter : BaseAdapter
    {
        protected CursorAdapter(Context context, ICursor c) { Context = context; Cursor = c; }

        public Context Context { get; }

        public ICursor Cursor { get; private set; }

        public override int Count => Cursor?.Count ?? 0;

        public override Java.Lang.Object GetItem(int position)
        {
            if (Cursor == null || position < 0 || position >= Cursor.Count)
                return null;
            return Cursor as Java.Lang.Object;
        }

        public override long GetItemId(int position) => position;

        public abstract View NewView(Context context, ICursor cursor, ViewGroup parent);

        public abstract void BindView(View view, Context context, ICursor cursor);

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View v = convertView ?? NewView(Context, Cursor, parent);
            BindView(v, Context, Cursor);
            return v;
        }
    }
}
