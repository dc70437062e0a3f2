// Stand-in for Android.App.Activity (Mono.Android): a screen. Android.App.StandIn creates it for an
// Intent and runs its lifecycle (OnCreate, OnStart, OnResume, OnPause, OnStop, OnDestroy),
// delivers OnActivityResult to the activity that started it for a result, and lays out its views.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        internal enum LifeState { New, Created, Resumed, Paused, Stopped, Destroyed }

        internal LifeState State = LifeState.New;
        internal Activity ResultTo;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool AttachedToWindow;
        Window window;

        public Activity() { }

        public Intent Intent { get; set; }

        public Application Application => StandIn.Application;

        public Window Window => window ??= new Window(this);

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        FragmentManager fragmentManager;
        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        ActionBar actionBar;
        public ActionBar ActionBar => actionBar ??= new ActionBar(this);

        public ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);

        public IWindowManager WindowManager { get; } = new DeviceWindowManager();

        /// <summary>A managed cursor over a content provider: the ContentResolver's query.</summary>
        public Android.Database.ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) =>
            ContentResolver.Query(uri, projection, selection, selectionArgs, sortOrder);

        /// <summary>The progress shown in the title bar (0..10000).</summary>
        public int TitleProgress { get; private set; }

        public void SetProgress(int progress) { TitleProgress = progress; }

        public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);

        sealed class DeviceWindowManager : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }

        /// <summary>The activity's Java class name as Xamarin names it (lower-cased namespace + class).</summary>
        public string LocalClassName => (GetType().Namespace ?? "").ToLowerInvariant() + "." + GetType().Name;

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed => State == LifeState.Destroyed;

        // ------------------------------------------------------------ lifecycle (run by the stand-in)

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        /// <summary>
        /// The lifecycle callbacks from OnCreate down to OnActivityResult have empty bodies here.
        /// In Android, the base OnCreate, OnStart, OnResume, OnPause, OnStop and OnDestroy do work
        /// of their own, and an override that skips calling them throws SuperNotCalledException, a
        /// check this stub never makes.
        /// </summary>
        protected internal virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnStart() { }
        protected internal virtual void OnRestart() { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnStop() { }
        protected internal virtual void OnDestroy() { }
        protected internal virtual void OnNewIntent(Intent intent) { }
        protected internal virtual void OnSaveInstanceState(Bundle outState) { }
        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnAttachedToWindow() { }
        public virtual void OnWindowAttributesChanged(WindowManagerLayoutParams @params) { }

        /// <summary>The stand-in shows no contextual action bar: no action mode starts.</summary>
        public virtual ActionMode OnWindowStartingActionMode(ActionMode.ICallback callback) => null;

        public virtual void OnBackPressed() { Finish(); }

        /// <summary>Android's default: Back is tracked on down and goes back (OnBackPressed) on up.</summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            // The KeyEvent is ignored, so any Back key-up goes back. Android calls OnBackPressed
            // only when the event is being tracked and not canceled.
            if (keyCode == Keycode.Back) { OnBackPressed(); return true; }
            return false;
        }
        public virtual bool OnKeyLongPress(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyShortcut(Keycode keyCode, KeyEvent e) => false;
        /// <summary>
        /// Always false here. Android's Activity finishes and returns true for a touch outside a
        /// window set to close on outside touch.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        // ------------------------------------------------------------ content

        public virtual void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }

        public virtual void SetContentView(View view) { Window.SetContentView(view); }

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { Window.SetContentView(view, @params); }

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        // ------------------------------------------------------------ threads

        public void RunOnUiThread(Action action)
        {
            if (Looper.IsMainThread) action();
            else new Handler(Looper.MainLooper).Post(action);
        }

        public void RunOnUiThread(Java.Lang.IRunnable action) => RunOnUiThread(action.Run);

        // ------------------------------------------------------------ other activities

        public virtual void StartActivityForResult(Intent intent, int requestCode) => StandIn.LaunchActivity(this, intent, requestCode);

        public virtual void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);

        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }

        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            if (State != LifeState.New) StandIn.Finish(this);
        }
    }
}
