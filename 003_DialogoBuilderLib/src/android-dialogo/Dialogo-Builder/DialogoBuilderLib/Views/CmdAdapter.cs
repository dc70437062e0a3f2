/*
 * An Android list adapter shows a string array of commands, each under its translated name,
 * through a list of kept indexes that a text filter rebuilds. The filter matches a typed text
 * against each translated name and keeps the positions of matching or empty entries. On
 * publishing, it adopts that list, refreshes the adapter, calls the activity's nascondiListe and
 * queues an automatic click on row 2 of every category list. Row and programmatic clicks map a
 * visible position back to the original index before calling the activity's itemInListClick.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Graphics;
using Android.Media;
using Android.Graphics.Drawables;
using Base;
using Java.Lang;
using DraveBex;

namespace DialogoBuilderLib  
{
    public class CmdAdapter: ArrayAdapter<string>, IFilterable
    {
        LayoutInflater mInflater;
        public string[] mstrings;
        public ComandiActivity mparent;
        int mViewResourceId;
        /// <summary>
        /// Pixel height given to every row layout in GetView.
        /// </summary>
        int h;
        /// <summary>
        /// Passed unchanged to itemInListClick so the activity can tell which list a click came
        /// from.
        /// </summary>
        int tipo;

        /// <summary>
        /// Starts at -1 and in this class is changed only by setCmdSelect.
        /// </summary>
        public int selection = -1;

        public CmdFilter f;

        public CmdAdapter(Context ctx, int viewResourceId, string[] strings, ComandiActivity parent, int h, int n) : base(ctx, viewResourceId, strings)
        {
            f = new CmdFilter(this, parent);

            mInflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            mViewResourceId = viewResourceId;
            mstrings = strings;
            mparent = parent;
            this.h = h;
            tipo = n;
        }

        Android.Widget.Filter IFilterable.Filter => f;

        public override Android.Widget.Filter Filter => f;
        

        public class CmdFilter : Android.Widget.Filter
        {
            /// <summary>
            /// Indexes into mstrings of the visible rows, in original order. It stays empty until
            /// ResetFilter or a filter pass fills it.
            /// </summary>
            public List<int> Filtered { get; private set; }
            List<int> pending;
            CmdAdapter adapter;
            ComandiActivity cma;

            public CmdFilter(CmdAdapter adapter, ComandiActivity cmda)
            {
                cma = cmda;
                this.adapter = adapter;
                Filtered = new List<int>();
            }

            /// <summary>
            /// Makes every entry visible: for four strings, Filtered becomes [0,1,2,3].
            /// </summary>
            public void ResetFilter()
            {
                Filtered.Clear();
                int i = 0;
                foreach (var d in adapter.mstrings)
                {
                    Filtered.Add(i);
                    ++i;
                }
            }

            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                string filterString = "";
                try
                {
                    filterString = constraint.ToString();
                }
                catch (ArgumentException)
                {
                    // An unreadable constraint yields empty results and leaves pending as it was.
                    return new FilterResults();
                }

                FilterResults results = new FilterResults();

                var filtered = new List<int>();
                int i = 0;
                foreach (var r in adapter.mstrings)
                {
                    string rnome = r;
                    // Matching uses the translated name, so the filter text is compared with what
                    // GetView displays.
                    rnome = Base.Comandi.GetTranslationFor(cma, r);

                    string filter = "";
                    try
                    {
                        if (filterString != null || filterString.Length != 0)
                        {
                            filter = filterString;
                        }


                    }
                    catch
                    {
                        filter = "";
                    }

                    // An empty filter shows everything. Otherwise the match is a case-insensitive
                    // substring test: "sa" matches "Save".
                    bool show = filter == null || filter == "" || rnome.ToLower().Contains(filter.ToLower());

                    // Entries whose translation is empty are always kept, so blank rows survive
                    // every filter.
                    if (show || rnome == "")
                    {
                        filtered.Add(i);
                    }
                    ++i;
                }


                results.Count = filtered.Count;
                // The index list is handed to PublishResults through this field. The boxed copy
                // below only fills FilterResults.Values, which must hold Java objects.
                pending = filtered;
                Java.Lang.Object[] result = new Java.Lang.Object[filtered.Count];
                i = 0;
                foreach (int s in filtered)
                {
                    result[i] = s;

                    ++i;
                }


                results.Values = result;

                return results;
            }

            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                // With mstrings ["", "", "Open", "Save"] and filter "sa", and each name
                // translating to itself, Filtered becomes [0,1,3].
                if (pending != null)
                    Filtered = pending;
                adapter.NotifyDataSetChanged();
                adapter.mparent.nascondiListe();
                // For every category list, a click on row 2 is posted to its message queue after
                // the refresh. With Filtered [0,1,3], this selects index 3, "Save".
                foreach (DialogListView lv in cma.category.Values)
                {
                    lv.Post(() => {
                        var ada = (CmdAdapter)lv.Adapter;
                        ada.performClick(2, false);

                    });
                }
            }
        }

        public int GetCount()
        {
            return mstrings.Length;
        }

        public string GetItem(int position)
        {
            return mstrings[position];
        }

        public void setCmdSelect(int position)
        {
            selection = position;
        }


        public override long GetItemId(int position)
        {
            // Maps a visible position to the original index; positions outside Filtered give -1.
            if (position >= 0 && position < f.Filtered.Count)
            {
                return f.Filtered[position];
            }
            return -1;
        }

        /// <summary>
        /// A visible position is resolved through Filtered before the activity is told. If the
        /// entry is blank and the position is 0 to 2, the fifth visible row is clicked instead, but
        /// only when more than four rows are visible.
        /// </summary>
        public void performClick(int position, bool description)
        {
            if (position >= 0 && !(position > f.Filtered.Count - 1))
            {
                int lookup = f.Filtered[position];
                if (mstrings[lookup] != "")
                {
                    mparent.itemInListClick(position, lookup, mstrings[lookup], tipo, description);
                }
                else
                {
                    if (position <= 2 && f.Filtered.Count > 4)
                    {
                        lookup = f.Filtered[4];
                        mparent.itemInListClick(4, lookup, mstrings[lookup], tipo, description);
                    }
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            int lookup;

            // A new view is inflated on every call, so the click handlers below never stack on a
            // reused view.
            convertView = mInflater.Inflate(mViewResourceId, null);
            LinearLayout fl1;
            TextView tview;

            
            if (position < 0 || position > f.Filtered.Count - 1)
            {
                // Positions outside Filtered get a zero-size placeholder, so rows hidden by the
                // filter take no space.
                View view = new View(mparent);
                view.LayoutParameters = new Android.Widget.AbsListView.LayoutParams(0, 0);
                return view;
            }
            else
            {
                lookup = f.Filtered[position];
                fl1 = convertView.FindViewById<LinearLayout>(Resource.Id.cmdline);
                tview = convertView.FindViewById<TextView>(Resource.Id.fontname);


                fl1.LayoutParameters = new Android.Widget.AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, h);
                tview.Text = Base.Comandi.GetTranslationFor(mparent, mstrings[lookup]);
                DialogUtils.InitializeHeadFont(tview, DialogUtils.dm.WidthPixels);

                // The layout and the text both forward taps, with description set to true. Taps on
                // blank entries are ignored.
                fl1.Click += delegate
                {
                    if (mstrings[lookup] != "")
                    {
                        mparent.itemInListClick(position, lookup, mstrings[lookup], tipo, true);
                    }
                };
                tview.Click += delegate
                {
                    if (mstrings[lookup] != "")
                    {
                        mparent.itemInListClick(position, lookup, mstrings[lookup], tipo, true);
                    }
                };
                return convertView;
            }
        }
    }
}
