// Stand-in for Android.App.SearchManager (Mono.Android): the system search service.
using Android.Content;

namespace Android.App
{
    public class SearchManager : Java.Lang.Object
    {
        public SearchableInfo GetSearchableInfo(ComponentName componentName) => componentName == null ? null : new SearchableInfo(componentName);
    }
}
