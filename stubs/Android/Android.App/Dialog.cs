// Stand-in for Android.App.Dialog (Mono.Android): a window over the activity. Show and Dismiss are
// recorded by the stand-in (StandIn.Dialogs), so that the host and tests see it and press its buttons.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool created;
        Window window;
        IDialogInterfaceOnShowListener showListener;

        public Dialog(Context context) { Context = context; }

        public Dialog(Context context, int themeResId) : this(context) { }

        public Context Context { get; }

        public Window Window => window ??= new Window(Context, false);

        bool showing;

        public virtual bool IsShowing => showing;

        /// <summary>The title set with SetTitle (shown by the stand-in's host).</summary>
        public string Title { get; private set; }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public virtual void SetTitle(string title) { Title = title; }

        public virtual void SetTitle(int titleId) { Title = Context.Resources.GetString(titleId); }

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) { showListener = listener; }

        public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);

        /// <summary>Key presses while the dialog shows (the host or a test calls DispatchKeyEvent).</summary>
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new DialogKeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled) return true;
            }
            if (e.Action == KeyEventActions.Up && e.KeyCode == Keycode.Back) { OnBackPressed(); return true; }
            return e.Action == KeyEventActions.Up && OnKeyUp(e.KeyCode, e);
        }

        public void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }

        public void SetContentView(View view) { Window.SetContentView(view); }

        public View FindViewById(int id) => Window.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)Window.FindViewById(id);

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        protected internal virtual void OnStop() { }

        public virtual void Show()
        {
            if (showing) return;
            if (!created) { created = true; OnCreate(null); }
            OnStart();
            showing = true;
            OnAttachedToWindow();
            StandIn.DialogShown(this);
            // As on Android, the show listeners are told through a message on the main looper, after Show returns.
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                showListener?.OnShow(this);
                });
        }

        public virtual void Dismiss()
        {
            if (!showing) return;
            showing = false;
            StandIn.DialogDismissed(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnAttachedToWindow() { }

        public virtual void OnBackPressed() { Cancel(); }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
    }
}
