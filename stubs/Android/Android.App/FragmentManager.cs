// Stand-in for Android.App.FragmentManager (Mono.Android): puts an activity's fragments into their
// containers when a transaction is committed, and takes back transactions added to the back stack.
using System.Collections.Generic;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// Applies committed changes straight onto the activity's view containers.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly Activity activity;
        readonly Dictionary<Fragment, ViewGroup> shown = new Dictionary<Fragment, ViewGroup>();
        readonly Stack<List<(Fragment Added, Fragment Removed, int Container)>> backStack = new Stack<List<(Fragment, Fragment, int)>>();

        internal FragmentManager(Activity activity) { this.activity = activity; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>Undoes the last transaction added to the back stack (on the main looper, as on Android).</summary>
        public void PopBackStack()
        {
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                if (backStack.Count == 0) return;
                foreach (var op in backStack.Pop())
                {
                    if (op.Added != null) Remove(op.Added);
                    if (op.Removed != null) Add(op.Container, op.Removed);
                }
            });
        }

        internal void Run(List<(Fragment Added, Fragment Removed, int Container)> ops, bool addToBackStack)
        {
            foreach (var op in ops)
            {
                if (op.Removed != null) Remove(op.Removed);
                if (op.Added != null) Add(op.Container, op.Added);
            }
            if (addToBackStack) backStack.Push(ops);
        }

        /// <summary>The fragments now in the container with that id.</summary>
        internal IEnumerable<Fragment> In(int containerId)
        {
            foreach (var kv in shown) if (kv.Value.Id == containerId) yield return kv.Key;
        }

        void Add(int containerId, Fragment f)
        {
            if (shown.ContainsKey(f)) return;
            var container = activity.FindViewById(containerId) as ViewGroup;
            f.Activity = activity;
            f.OnCreate(null);
            f.View = f.OnCreateView(LayoutInflater.From(activity), container, null);
            // When no container has that id, the fragment's view is simply not attached; Android
            // throws instead.
            if (f.View != null && container != null) container.AddView(f.View);
            shown[f] = container;
            f.OnStart();
            f.OnResume();
        }

        /// <summary>
        /// This stub always runs the lifecycle to OnDestroy and clears Activity, even for
        /// back-stack transactions; Android stops such a fragment at OnDestroyView.
        /// </summary>
        void Remove(Fragment f)
        {
            if (!shown.TryGetValue(f, out var container)) return;
            f.OnPause();
            f.OnStop();
            f.OnDestroyView();
            if (f.View != null) container?.RemoveView(f.View);
            f.OnDestroy();
            shown.Remove(f);
            f.View = null;
            f.Activity = null;
        }
    }
}
