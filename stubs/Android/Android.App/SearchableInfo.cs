// Stand-in for Android.App.SearchableInfo (Mono.Android): the search set-up of an activity.
using Android.Content;

namespace Android.App
{
    public sealed class SearchableInfo : Java.Lang.Object
    {
        internal SearchableInfo(ComponentName searchActivity) { SearchActivity = searchActivity; }

        public ComponentName SearchActivity { get; }
    }
}
