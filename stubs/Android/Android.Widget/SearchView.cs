// Stand-in for Android.Widget.SearchView (Mono.Android): a search box; every change of the text raises
// QueryTextChange (the stand-in has no keyboard, so nothing submits a query: QueryTextSubmit is never raised).
using System;
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class SearchView : LinearLayout
    {
        /// <summary>The id of the search box's text field (android:id/search_src_text).</summary>
        internal const int SearchSrcTextId = 0x01020314;

        readonly EditText searchSrcText;

        public SearchView(Context context) : base(context) { searchSrcText = AddSearchField(context); }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { searchSrcText = AddSearchField(context); }

        EditText AddSearchField(Context context)
        {
            EditText field = new EditText(context) { Id = SearchSrcTextId };
            field.TextChanged += (s, e) => QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, field.Text));
            AddView(field);
            return field;
        }

        public string Query => searchSrcText.Text;

        public SearchableInfo SearchableInfo { get; private set; }

        public void SetSearchableInfo(SearchableInfo searchable) { SearchableInfo = searchable; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public event EventHandler<SuggestionClickEventArgs> SuggestionClick;

        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; }
            public bool Handled { get; set; }
            public string Query { get; }
        }

        public class SuggestionClickEventArgs : EventArgs
        {
            public SuggestionClickEventArgs(bool handled, int position) { Handled = handled; Position = position; }
            public bool Handled { get; set; }
            public int Position { get; }
        }

        public string QueryHint { get; private set; }

        public void SetQueryHint(string hint) { QueryHint = hint; }

        /// <summary>The adapter of the suggestions list: none until the app sets one.</summary>
        public CursorAdapter SuggestionsAdapter { get; set; }
    }
}
