// Stand-in for Android.Widget.AdapterView (Mono.Android): a view whose children are the item views
// its adapter makes. Setting the adapter (or the adapter's NotifyDataSetChanged) rebuilds them; a
// click on an item view raises ItemClick; SetSelection raises ItemSelected.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        IAdapter adapter;

        protected AdapterView(Context context) : base(context) { }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter oldBase) oldBase.Changed -= Populate;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += Populate;
                Populate();
            }
        }

        public int Count => adapter?.Count ?? 0;

        internal int SelectedItemPosition { get; private set; } = -1;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? adapter?.GetItem(SelectedItemPosition) : null;

        public Java.Lang.Object GetItemAtPosition(int position) => adapter?.GetItem(position);

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public IOnItemSelectedListener OnItemSelectedListener { get; set; }

        /// <summary>Makes one child view per item, as the adapter says.</summary>
        void Populate()
        {
            var old = new View[ChildCount];
            for (int i = 0; i < old.Length; i++) old[i] = GetChildAt(i);
            RemoveAllViews();
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++)
            {
                int position = i;
                // The convertView argument is always null here, and every item gets a fresh view.
                // Android's lists pass recycled views back to the adapter.
                var v = adapter.GetView(i, null, this);
                if (v == null) continue;
                if (v.Parent is ViewGroup p) p.RemoveView(v);
                v.Click += (s, e) => PerformItemClick(v, position, adapter.GetItemId(position));
                AddView(v);
            }
            if (SelectedItemPosition >= adapter.Count) SelectedItemPosition = adapter.Count - 1;
        }

        /// <summary>A tap on an item: ItemClick hears of it.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            if (adapter == null || position < 0 || position >= adapter.Count)
            {
                OnItemSelectedListener?.OnNothingSelected(this);
                return;
            }
            var v = GetChildAt(position);
            long id = adapter.GetItemId(position);
            // Listeners hear at once on every call, even when the position has not changed. In
            // Android, a Spinner reports a selection after layout and only when it differs from
            // the last one reported.
            OnItemSelectedListener?.OnItemSelected(this, v, position, id);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, v, position, id));
        }

        public interface IOnItemSelectedListener
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);
            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
    }
}
