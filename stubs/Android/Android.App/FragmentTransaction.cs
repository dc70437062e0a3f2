// Stand-in for Android.App.FragmentTransaction (Mono.Android): fragment changes applied together on Commit.
using System.Collections.Generic;
using System.Linq;

namespace Android.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment Added, Fragment Removed, int Container)> ops = new List<(Fragment, Fragment, int)>();
        bool addToBackStack;

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) { ops.Add((fragment, null, containerViewId)); return this; }

        public FragmentTransaction Remove(Fragment fragment) { ops.Add((null, fragment, 0)); return this; }

        /// <summary>Removes the fragments in the container, then adds this one.</summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            foreach (var old in manager.In(containerViewId).ToList()) ops.Add((null, old, containerViewId));
            ops.Add((fragment, null, containerViewId));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; return this; }

        public int Commit()
        {
            var list = ops.ToList();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => manager.Run(list, addToBackStack));
            return 0;
        }

        /// <summary>Applies the changes now (used by the action bar's tab switch, as Android does).</summary>
        internal void RunNow() { manager.Run(ops.ToList(), addToBackStack); ops.Clear(); }
    }
}
