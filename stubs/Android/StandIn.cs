// The stand-in's own entry points (NOT an Android API): what Android's system does for the app
// (runs activities and their lifecycle, pumps the main looper, shows dialogs and toasts), in one
// place, for stubs/Host and the tests. The main looper runs only when RunUntilIdle / AdvanceTime pump
// it, in posting order, on a virtual clock (delayed messages run when AdvanceTime reaches them).
// The device's network: offline, or online to the app's servers' replacement (stubs/Servers) named by DIALOGO_NETWORK.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static class StandIn
    {
        // ---------------------------------------------------------------- paths and package

        /// <summary>Root of the device's storage: env DIALOGO_DATA, default $HOME/.dialogo.</summary>
        internal static string DataRoot
        {
            get
            {
                string env = System.Environment.GetEnvironmentVariable("DIALOGO_DATA");
                string root = !string.IsNullOrEmpty(env) ? env
                    : Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".dialogo");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        /// <summary>The app's Resources folder: AppContext.BaseDirectory/Resources.</summary>
        public static string ResourcesRoot => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The installed package: the package zip (*.apk) that the app's build puts in
        /// AppContext.BaseDirectory; null when there is none.</summary>
        internal static string PackageFile => Directory.GetFiles(AppContext.BaseDirectory, "*.apk").SingleOrDefault();

        /// <summary>The AndroidManifest.xml of the installed package (PackageFile); null when there is none.</summary>
        internal static XDocument PackageManifest() => PackageXml("AndroidManifest.xml");

        /// <summary>An XML file of the installed package (PackageFile), by its path in the zip; null when there is none.</summary>
        internal static XDocument PackageXml(string entryName)
        {
            string apk = PackageFile;
            if (apk == null) return null;
            using (var zip = ZipFile.OpenRead(apk))
            {
                var entry = zip.GetEntry(entryName);
                if (entry == null) return null;
                using (var s = entry.Open()) return XDocument.Load(s);
            }
        }

        static string packageName;

        /// <summary>The app's package, from the AndroidManifest.xml of the installed package (default com.calvitro.dialogo).</summary>
        public static string PackageName
        {
            get
            {
                if (packageName != null) return packageName;
                string name = (string)PackageManifest()?.Root?.Attribute("package");
                return packageName = string.IsNullOrEmpty(name) ? "com.calvitro.dialogo" : name;
            }
        }

        static Application application;

        /// <summary>The app's Application object (its own subclass if the app declares one).</summary>
        public static Application Application
        {
            get
            {
                if (application != null) return application;
                Type type = AppTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && !t.IsAbstract
                    && t.GetCustomAttributes(false).Any(a => a.GetType().Name == "ApplicationAttribute"));
                application = type != null ? (Application)Activator.CreateInstance(type) : new Application();
                application.OnCreate();
                return application;
            }
        }

        static IEnumerable<Type> AppTypes()
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in types) yield return t;
            }
        }

        // ---------------------------------------------------------------- what the screen shows

        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<string> toasts = new List<string>();
        static readonly List<Intent> outsideIntents = new List<Intent>();

        /// <summary>Started and not yet destroyed activities, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities => stack.ToList();

        /// <summary>The activity on top (the one on screen), or null.</summary>
        public static Activity CurrentActivity => stack.Count > 0 ? stack[stack.Count - 1] : null;

        /// <summary>Dialogs now showing, oldest first.</summary>
        public static IReadOnlyList<Dialog> Dialogs => dialogs.ToList();

        /// <summary>Every toast text shown so far.</summary>
        public static IReadOnlyList<string> Toasts => toasts.ToList();

        /// <summary>Intents sent to other apps (browser, dialer, mail...), which the stand-in device does not have.</summary>
        public static IReadOnlyList<Intent> OutsideIntents => outsideIntents.ToList();

        /// <summary>Raised when an activity is resumed (it is now on screen).</summary>
        public static event Action<Activity> ActivityResumed;

        /// <summary>Writes one line of what the device shows or says (toasts, speech, intents...) to standard output.</summary>
        internal static void Report(string line) => Console.WriteLine(line);

        internal static void ToastShown(string text)
        {
            lock (toasts) toasts.Add(text);
            Report("TOAST: " + text);
        }

        internal static void DialogShown(Dialog d) { if (!dialogs.Contains(d)) dialogs.Add(d); }
        internal static void DialogDismissed(Dialog d) { dialogs.Remove(d); }

        // ---------------------------------------------------------------- main looper

        static int background;
        static readonly object backgroundGate = new object();

        internal static void BackgroundStarted() { lock (backgroundGate) background++; }

        internal static void BackgroundFinished()
        {
            lock (backgroundGate) background--;
            var q = Looper.MainLooper;
            lock (q.Gate) System.Threading.Monitor.PulseAll(q.Gate);
        }

        /// <summary>An uncaught exception on a worker thread crashes the app, as on Android: it is rethrown on the main looper.</summary>
        internal static void ReportBackgroundError(Exception e)
        {
            new Handler(Looper.MainLooper).Post(() => throw new Java.Lang.RuntimeException("Uncaught exception in a background thread", e));
        }

        /// <summary>Real milliseconds that RunUntilIdle waits, once nothing is left, for the app's own
        /// threads and tasks (System.Threading) to post to the main looper (at most 10 times a call, so that
        /// a thread posting without end does not hold the pump).</summary>
        public static int SettleMillis { get; set; } = 30;

        /// <summary>Runs the main looper's due messages until none is left and no background work
        /// (AsyncTask, Java thread) is running, or until waitMillis of real time have passed while
        /// waiting for background work; then waits SettleMillis for posts from the app's plain threads.
        /// The calling thread becomes the main thread.</summary>
        public static void RunUntilIdle(int waitMillis = 5000)
        {
            var q = Looper.MainLooper;
            q.OwnerThread = System.Threading.Thread.CurrentThread;
            System.Threading.SynchronizationContext.SetSynchronizationContext(Looper.MainContext.Instance);
            var deadline = DateTime.UtcNow.AddMilliseconds(waitMillis);
            int settleRounds = 0;
            while (true)
            {
                while (q.RunOneDue()) LayoutScreens();
                LayoutScreens();
                int running;
                lock (backgroundGate) running = background;
                if (running == 0)
                {
                    // a worker may have posted its result just before it finished: run that too; and the
                    // app's plain threads and tasks (which the stand-in cannot count) get SettleMillis to post
                    lock (q.Gate)
                    {
                        if (q.NextWhen() is long due && due <= q.Now) continue;
                        if (settleRounds++ < 10 && SettleMillis > 0) System.Threading.Monitor.Wait(q.Gate, SettleMillis);
                        if (q.NextWhen() is long posted && posted <= q.Now) continue;
                    }
                    lock (backgroundGate) if (background > 0) continue;
                    break;
                }
                var left = deadline - DateTime.UtcNow;
                if (left <= TimeSpan.Zero) break;
                lock (q.Gate)
                {
                    if (q.NextWhen() is long w && w <= q.Now) continue;
                    System.Threading.Monitor.Wait(q.Gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                }
            }
        }

        /// <summary>Moves the main looper's virtual clock on by millis, running what becomes due on the way.</summary>
        public static void AdvanceTime(long millis, int waitMillis = 5000)
        {
            var q = Looper.MainLooper;
            long target = q.Now + millis;
            RunUntilIdle(waitMillis);
            while (q.NextWhen() is long next && next <= target)
            {
                if (next > q.Now) q.Now = next;
                RunUntilIdle(waitMillis);
            }
            q.Now = target;
            RunUntilIdle(waitMillis);
        }

        /// <summary>Android's traversal: gives the views of every shown window their sizes and places, and
        /// draws the windows on screen (the top activity and the dialogs) where a view was invalidated.</summary>
        static void LayoutScreens()
        {
            foreach (var a in stack.ToList()) a.Window.LayoutIfNeeded();
            foreach (var d in dialogs.ToList()) d.Window.LayoutIfNeeded();
            CurrentActivity?.Window.DrawIfNeeded();
            foreach (var d in dialogs.ToList()) d.Window.DrawIfNeeded();
        }

        // ---------------------------------------------------------------- activities

        /// <summary>Starts an activity as the launcher does (a new task) and pumps until idle.</summary>
        public static Activity Start(Type activityType, Intent intent = null, int waitMillis = 5000)
        {
            intent = intent ?? new Intent();
            intent.Component = activityType;
            LaunchActivity(Application, intent, -1);
            RunUntilIdle(waitMillis);
            return stack.LastOrDefault(a => a.GetType() == activityType);
        }

        public static void Reset()
        {
            foreach (var a in stack.AsEnumerable().Reverse().ToList())
            {
                // the app's own OnPause/OnStop/OnDestroy run; a failure there is reported, not thrown
                try { Destroy(a); }
                catch (Exception e) { Report("CRASH while closing " + a.GetType().FullName + ": " + e.Message); }
            }
            stack.Clear();
            dialogs.Clear();
            lock (toasts) toasts.Clear();
            outsideIntents.Clear();
            Looper.MainLooper.Clear();
        }

        internal static void LaunchActivity(Context from, Intent intent, int requestCode)
        {
            Type type = intent.Component;
            if (type == null)
            {
                // An action for another app: the stand-in device has none; the intent is recorded.
                outsideIntents.Add(intent);
                Report("INTENT: " + intent);
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(type) || type.IsAbstract)
                throw new ActivityNotFoundException("Unable to find explicit activity class " + type.FullName);
            var caller = from as Activity;
            var launched = new Intent(intent);
            new Handler(Looper.MainLooper).Post(() => Launch(type, launched, caller, requestCode));
        }

        static void Launch(Type type, Intent intent, Activity caller, int requestCode)
        {
            var previous = CurrentActivity;
            var attr = type.GetCustomAttribute<ActivityAttribute>(false);
            if (attr != null && attr.LaunchMode == Android.Content.PM.LaunchMode.SingleTask)
            {
                // singleTask: an existing instance comes to the top, those above it are destroyed.
                var existing = stack.FirstOrDefault(a => a.GetType() == type);
                if (existing != null)
                {
                    foreach (var above in stack.Skip(stack.IndexOf(existing) + 1).Reverse().ToList()) Destroy(above);
                    Pause(existing);
                    existing.Intent = intent;
                    existing.OnNewIntent(intent);
                    Resume(existing);
                    return;
                }
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.ResultTo = requestCode >= 0 ? caller : null;
            activity.RequestCode = requestCode;
            if (previous != null) Pause(previous);
            stack.Add(activity);
            activity.OnCreate(null);
            activity.State = Activity.LifeState.Created;
            if (activity.IsFinishing) { Destroy(activity); if (previous != null) Resume(previous); return; }
            activity.OnStart();
            activity.OnPostCreate(null);
            Resume(activity);
            if (previous != null && previous.State == Activity.LifeState.Paused && stack.Contains(previous))
            {
                previous.OnStop();
                previous.State = Activity.LifeState.Stopped;
            }
        }

        static void Resume(Activity activity)
        {
            if (!stack.Contains(activity) || activity.IsFinishing) return;
            if (activity.State == Activity.LifeState.Stopped) { activity.OnRestart(); activity.OnStart(); }
            activity.OnResume();
            activity.State = Activity.LifeState.Resumed;
            activity.Window.LayoutIfNeeded();
            if (!activity.AttachedToWindow) { activity.AttachedToWindow = true; activity.OnAttachedToWindow(); }
            activity.OnWindowFocusChanged(true);
            ActivityResumed?.Invoke(activity);
        }

        internal static void Finish(Activity activity)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                if (!stack.Contains(activity)) return;
                bool wasTop = CurrentActivity == activity;
                Pause(activity);
                stack.Remove(activity);
                var below = wasTop && stack.Count > 0 ? stack[stack.Count - 1] : null;
                if (activity.ResultTo != null && stack.Contains(activity.ResultTo))
                    activity.ResultTo.OnActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                if (below != null) Resume(below);
                Destroy(activity);
            });
        }

        /// <summary>A resumed activity leaves the screen's focus: OnPause.</summary>
        static void Pause(Activity activity)
        {
            if (activity.State != Activity.LifeState.Resumed) return;
            activity.OnPause();
            activity.State = Activity.LifeState.Paused;
        }

        static void Destroy(Activity activity)
        {
            Pause(activity);
            if (activity.State == Activity.LifeState.Paused) activity.OnStop();
            activity.State = Activity.LifeState.Destroyed;
            stack.Remove(activity);
            foreach (var d in dialogs.Where(d => d.Context == activity).ToList()) dialogs.Remove(d);
            activity.OnDestroy();
        }

        // ---------------------------------------------------------------- driving the screen (host and tests)

        /// <summary>The view with that id in the top dialog, else in the current activity; null if none.</summary>
        public static View FindView(int id)
        {
            for (int i = dialogs.Count - 1; i >= 0; i--)
                if (dialogs[i].Window.FindViewById(id) is View v) return v;
            return CurrentActivity?.FindViewById(id);
        }

        /// <summary>A tap on a view, as the finger does it: a down and an up at its centre, delivered through
        /// its touch listeners and OnTouchEvent (which clicks); then the looper runs until idle.</summary>
        public static void Tap(View view, int waitMillis = 5000)
        {
            long t = SystemClock.UptimeMillis();
            float x = view.Width / 2f, y = view.Height / 2f;
            view.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, x, y, 0));
            view.DispatchTouchEvent(MotionEvent.Obtain(t, t + 50, MotionEventActions.Up, x, y, 0));
            RunUntilIdle(waitMillis);
        }

        /// <summary>The Back key: to the top dialog if one shows, else to the current activity (down, then up).</summary>
        public static void PressBack(int waitMillis = 5000) => PressKey(Keycode.Back, waitMillis);

        /// <summary>A key press (down, then up) to the top dialog if one shows, else to the current activity.</summary>
        public static void PressKey(Keycode key, int waitMillis = 5000)
        {
            long t = SystemClock.UptimeMillis();
            var down = new KeyEvent(t, t, KeyEventActions.Down, key, 0);
            var up = new KeyEvent(t, t + 50, KeyEventActions.Up, key, 0);
            if (dialogs.Count > 0)
            {
                var d = dialogs[dialogs.Count - 1];
                d.DispatchKeyEvent(down);
                d.DispatchKeyEvent(up);
            }
            else if (CurrentActivity is Activity a)
            {
                a.OnKeyDown(key, down);
                a.OnKeyUp(key, up);
            }
            RunUntilIdle(waitMillis);
        }

        /// <summary>The id of the app's resource of that kind ("id", "layout", "string"...) and name; 0 if none.</summary>
        public static int ResourceId(string kind, string name) => Android.Runtime.ResourceIdManager.IdOf(kind, name);

        /// <summary>"kind/name" of a resource id (or its hex value when no Resource class names it).</summary>
        public static string ResourceName(int id) => Android.Runtime.ResourceIdManager.NameOf(id);

        // ---------------------------------------------------------------- system services and broadcasts

        /// <summary>The device's system services, by name (Context.GetSystemService); null for a service the device lacks.</summary>
        internal static readonly Dictionary<string, Func<Context, Java.Lang.Object>> SystemServices = new Dictionary<string, Func<Context, Java.Lang.Object>>
        {
            [Context.LayoutInflaterService] = c => LayoutInflater.From(c),
            [Context.WifiService] = c => new Android.Net.Wifi.WifiManager(),
            [Context.ConnectivityService] = c => new Android.Net.ConnectivityManager(),
            [Context.SearchService] = c => new SearchManager(),
            [Context.PrintService] = c => new Android.Print.PrintManager(),
        };

        internal static Java.Lang.Object GetSystemService(Context context, string name) =>
            SystemServices.TryGetValue(name, out var make) ? make(context) : null;

        // ---------------------------------------------------------------- network

        /// <summary>The address of the app's servers' replacement on this machine (env DIALOGO_NETWORK, e.g.
        /// http://127.0.0.1:5080): the device is online to it; null when unset: the device is offline.</summary>
        internal static string Network
        {
            get
            {
                string env = System.Environment.GetEnvironmentVariable("DIALOGO_NETWORK");
                return string.IsNullOrEmpty(env) ? null : env;
            }
        }

        // Online, every http:// request of the app (HttpClient) goes through the replacement, as its proxy;
        // offline, the machine's own proxy setting stays.
        static StandIn() { HttpClient.DefaultProxy = new NetworkProxy(HttpClient.DefaultProxy); }

        sealed class NetworkProxy : IWebProxy
        {
            readonly IWebProxy system;
            public NetworkProxy(IWebProxy system) { this.system = system; }
            public ICredentials Credentials { get; set; }
            public System.Uri GetProxy(System.Uri destination) => Network != null ? new System.Uri(Network) : system.GetProxy(destination);
            public bool IsBypassed(System.Uri host) => Network == null && system.IsBypassed(host);
        }

        /// <summary>Broadcasts go to the system (media scanner, launcher): recorded only.</summary>
        internal static void Broadcast(Context from, Intent intent)
        {
            outsideIntents.Add(intent);
        }
    }
}
