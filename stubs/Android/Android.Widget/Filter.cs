// Stand-in for Android.Widget.Filter (Mono.Android): filters an adapter's data; InvokeFilter runs
// PerformFiltering off the main thread, as Android does, and then PublishResults on the main looper.
using System.Threading.Tasks;
using Java.Lang;

namespace Android.Widget
{
    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(ICharSequence constraint);

        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        public void InvokeFilter(ICharSequence constraint)
        {
            // Android's filter thread: background work the main looper waits for, as for an AsyncTask
            Android.OS.AsyncTask.RunInWorker(() =>
            {
                FilterResults results = PerformFiltering(constraint);
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => PublishResults(constraint, results));
            });
        }

        public void InvokeFilter(string constraint) => InvokeFilter(constraint == null ? null : new Java.Lang.String(constraint));

        public class FilterResults : Java.Lang.Object
        {
            public int Count;
            public Java.Lang.Object Values;
        }
    }
}
