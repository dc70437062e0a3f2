// Stand-in for Android.App.ActionBar (Mono.Android): the bar at the top of an activity, here with its
// tabs: adding the first tab selects it; selecting a tab tells the listeners, with a fragment
// transaction that is applied right after (as Android does).
using System.Collections.Generic;

namespace Android.App
{
    public class ActionBar : Java.Lang.Object
    {
        readonly Activity activity;
        readonly List<Tab> tabs = new List<Tab>();
        Tab selected;

        internal ActionBar(Activity activity) { this.activity = activity; }

        /// <summary>
        /// NavigationMode is only stored in this stub, so tabs are selected and listeners told in
        /// any mode, whereas Android's action bar selects tabs only in Tabs mode.
        /// </summary>
        public ActionBarNavigationMode NavigationMode { get; set; }

        public Tab NewTab() => new Tab(this);

        public void AddTab(Tab tab)
        {
            tab.Position = tabs.Count;
            tabs.Add(tab);
            if (selected == null) SelectTab(tab);
        }

        public void SelectTab(Tab tab)
        {
            if (tab == selected)
            {
                Tell(ft => tab.Listener?.OnTabReselected(tab, ft));
                return;
            }
            var old = selected;
            selected = tab;
            if (old != null) Tell(ft => old.Listener?.OnTabUnselected(old, ft));
            Tell(ft => tab.Listener?.OnTabSelected(tab, ft));
        }

        void Tell(System.Action<FragmentTransaction> call)
        {
            var ft = activity.FragmentManager.BeginTransaction();
            call(ft);
            ft.RunNow();
        }

        public class Tab : Java.Lang.Object
        {
            readonly ActionBar bar;

            internal Tab(ActionBar bar) { this.bar = bar; }

            public int Position { get; internal set; } = -1;

            public string Text { get; private set; }

            internal ITabListener Listener { get; private set; }

            public Tab SetText(string text) { Text = text; return this; }

            public Tab SetTabListener(ITabListener listener) { Listener = listener; return this; }

            public void Select() { bar.SelectTab(this); }
        }

        public interface ITabListener
        {
            void OnTabSelected(Tab tab, FragmentTransaction ft);
            void OnTabUnselected(Tab tab, FragmentTransaction ft);
            void OnTabReselected(Tab tab, FragmentTransaction ft);
        }

        public string Title { get; set; }

        public void SetTitle(int resId) { Title = activity.Resources.GetString(resId); }
    }
}
