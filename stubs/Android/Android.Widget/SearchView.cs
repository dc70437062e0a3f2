// Stand-in for Android.Widget.SearchView (Mono.Android): a search box; SetQuery with submit raises
// QueryTextSubmit, every change of the text raises QueryTextChange.
using System;
using Android.App;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class SearchView : LinearLayout
    {
        string query = "";

        public SearchView(Context context) : base(context) { }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string Query => query;

        public SearchableInfo SearchableInfo { get; private set; }

        public void SetSearchableInfo(SearchableInfo searchable) { SearchableInfo = searchable; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public event EventHandler<SuggestionClickEventArgs> SuggestionClick;

        public void SetQuery(string text, bool submit)
        {
            query = text ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, query));
            if (submit)
                QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(false, query));
        }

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
