// Stand-in for Android.App.Fragment (Mono.Android): a piece of an activity's screen, run by the
// activity's FragmentManager (attach, create, view, start, resume; pause, stop, remove).
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }

        public Activity Activity { get; internal set; }

        public View View { get; internal set; }

        public FragmentManager FragmentManager => Activity?.FragmentManager;


        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
    }
}
