// Shared helper of the tests: starts screens through the Android stand-in (Android.App.StandIn),
// pumps its main looper until idle, finds views by id and presses them; gives a test a fresh storage and
// the set-up pieces several test files use. The stand-in is one device for the whole test run, so tests
// that start screens hold TestHost.Exclusive() while they run.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Base;
using DialogoLite;
using Xunit;

namespace Dialogo.Tests
{
    public static class TestHost
    {
        /// <summary>
        /// One permit: a second test that asks for the device blocks until the first one disposes
        /// its Release.
        /// </summary>
        static readonly SemaphoreSlim device = new SemaphoreSlim(1, 1);

        /// <summary>Takes the device for one test: no screen, dialog or toast is left from another test.</summary>
        public static IDisposable Exclusive()
        {
            // Take the permit before resetting; a reset while another test holds the device would
            // wipe that test's screens.
            device.Wait();
            // The device is reset when taken and again when given back, so a test sees nothing
            // left over from the previous one.
            StandIn.Reset();
            return new Release();
        }

        sealed class Release : IDisposable
        {
            int done;
            public void Dispose()
            {
                // Dispose can run twice, but the permit is given back only once. A second Release
                // would exceed the semaphore's maximum of 1 and throw.
                if (Interlocked.Exchange(ref done, 1) != 0) return;
                // The permit is released even if Reset throws; otherwise every later test would
                // block forever in Wait.
                try { StandIn.Reset(); } finally { device.Release(); }
            }
        }

        /// <summary>A fresh device storage (DIALOGO_DATA) for one test, with the loader's set-up after the check,
        /// no interstitial ad (at most one a minute) and nothing said yet; the settings of a new process are put
        /// back and the storage removed afterwards. Taken inside Exclusive().</summary>
        public static IDisposable FreshData() => new Data();

        sealed class Data : IDisposable
        {
            /// <summary>
            /// Field initialisers run before the constructor body, so these fields hold the values
            /// from before the test changed anything.
            /// </summary>
            readonly string before = Environment.GetEnvironmentVariable("DIALOGO_DATA");
            readonly Configurazione configurazione = DialogUtils.principale;
            readonly Java.Util.Locale lingua = Java.Util.Locale.Default;
            readonly string root = NewFolder();

            public Data()
            {
                Environment.SetEnvironmentVariable("DIALOGO_DATA", root);
                // This keeps the test from seeing the configuration left by an earlier test; the
                // saved one is put back in Dispose.
                DialogUtils.principale = new Configurazione(); // as in a new process: config.xml not read yet
                SetUpAfterCheck();
                // The last ad counts as just shown, so the one-a-minute limit keeps interstitials
                // out of the test.
                VersionSettingManager.lastAd = DateTime.Now;
                // Spoken is locked here and in Spoken(), the same object on both sides.
                lock (Android.Speech.Tts.TextToSpeech.Spoken) Android.Speech.Tts.TextToSpeech.Spoken.Clear();
            }

            public void Dispose()
            {
                // as in a new process: no clipboard of the editor, no scanning chosen here
                GrigliaUtils.celleCopiate = null;
                GrigliaUtils.copiata = null;
                Scansione.scansioneAttiva = new ScanParameters();
                Java.Util.Locale.Default = lingua;
                DialogUtils.principale = configurazione;
                // A null value removes the variable when there was none before the test.
                Environment.SetEnvironmentVariable("DIALOGO_DATA", before);
                // A file still open in the folder must not fail the test; the folder then stays in
                // the temp directory.
                try { Directory.Delete(root, true); } catch { }
            }
        }

        /// <summary>A new empty folder for a test's files.</summary>
        public static string NewFolder()
        {
            // A new GUID in "N" form (32 hex digits) gives every call its own folder.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dialogo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The loader's set-up after the licence and integrity checks (which refuse on the stand-in),
        /// done with the project's own methods as MainLoadActivity's loader does: data folders, screen metrics,
        /// fonts, scan parameters, cell types. Needs the app's resources and assets in the test output.</summary>
        public static void SetUpAfterCheck()
        {
            Context ctx = StandIn.Application;
            string dialog = ctx.GetDir("Dialog", FileCreationMode.Private).Path;
            GrigliaUtils.pathBase = dialog + "/Dialog";
            // Mkdirs also creates the missing parents; the structures of every test go under
            // pathBase + "/Strutture/".
            new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/").Mkdirs();
            new Java.IO.File(dialog + "/PACS/").Mkdirs();
            DialogUtils.dm = new DisplayMetrics();
            // This copies the resource metrics, so later changes to dm leave the resources
            // untouched.
            DialogUtils.dm.SetTo(ctx.Resources.DisplayMetrics);
            Fonts.initializefonts(ctx);
            // When caricaScansione returns null, a default ScanParameters is used.
            Scansione.scansioneAttiva = ScanParameters.caricaScansione() ?? new ScanParameters();
            DialogUtils.InitializeCellTypes(ctx);
        }

        /// <summary>Starts an activity as the launcher does and runs the looper until idle.</summary>
        public static T Start<T>(Intent intent = null) where T : Activity => (T)StandIn.Start(typeof(T), intent);

        /// <summary>The activity on screen.</summary>
        public static Activity Current => StandIn.CurrentActivity;

        /// <summary>Runs the main looper until nothing is left to do.</summary>
        public static void Idle() => StandIn.RunUntilIdle();

        /// <summary>Lets time pass (delayed messages run).</summary>
        public static void Wait(long millis) => StandIn.AdvanceTime(millis);

        /// <summary>A finger put on the view at (5 + dx, 5 + dy), moved to (5, 5) (left by dx, up by dy), held there for
        /// that long and let go; then the looper runs until idle.</summary>
        public static void Drag(View v, int dx, int dy, int millis)
        {
            // Every event shares one down time t; the Up event is stamped t + millis.
            long t = Android.OS.SystemClock.UptimeMillis();
            v.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, 5 + dx, 5 + dy, 0));
            // With no offset there is no Move, so Drag(v, 0, 0, ms) is a finger held still for ms.
            if (dx != 0 || dy != 0) v.DispatchTouchEvent(MotionEvent.Obtain(t, t + 10, MotionEventActions.Move, 5, 5, 0));
            Wait(millis);
            v.DispatchTouchEvent(MotionEvent.Obtain(t, t + millis, MotionEventActions.Up, 5, 5, 0));
            Idle();
        }

        /// <summary>The view with that id in the top dialog or the current screen; fails the test if absent.</summary>
        public static T Find<T>(int id) where T : View =>
            StandIn.FindView(id) as T ?? throw new InvalidOperationException("No " + typeof(T).Name + " " + StandIn.ResourceName(id) + " on screen");

        /// <summary>Runs the looper until the condition holds, for work the app does on plain threads and tasks
        /// (each round lets StandIn.SettleMillis of real time pass); fails the test if it does not within 20 s (a slow machine).</summary>
        public static void Until(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(20);
            Idle();
            while (!done() && DateTime.UtcNow < end) Idle();
            // done() is checked again because the loop also ends on the deadline; a timeout then
            // fails here.
            Assert.True(done());
        }

        /// <summary>The first view of that type under a root (itself included) that matches, or null.</summary>
        public static T Search<T>(View root, Func<T, bool> match) where T : View
        {
            // Depth-first, parent before its children, children in index order; the first match
            // wins.
            if (root is T t && match(t)) return t;
            if (root is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    if (Search(g.GetChildAt(i), match) is T r) return r;
            return null;
        }

        /// <summary>Taps the row (FileLayout) whose name matches in a file or structure list popup, as the finger
        /// does, once the popup's worker thread has filled the list.</summary>
        public static void TapRow(int listId, Func<string, bool> name)
        {
            // The row is set inside the condition and used after Until has returned.
            View row = null;
            Until(() =>
            {
                var list = StandIn.FindView(listId) as GridView;
                row = Enumerable.Range(0, list?.ChildCount ?? 0).Select(list.GetChildAt)
                    .FirstOrDefault(v => name(v.FindViewById<TextView>(DialogoLite.Resource.Id.nomeFile).Text));
                return row != null;
            });
            StandIn.Tap(row);
        }

        /// <summary>Clicks the view with that id, then runs the looper until idle.</summary>
        public static void Click(int id) => Click(Find<View>(id));

        public static void Click(View view)
        {
            // PerformClick runs the listener at once; Idle then runs whatever it posted.
            view.PerformClick();
            Idle();
        }

        /// <summary>Types a text into the EditText with that id (its text becomes exactly that).</summary>
        public static void Type(int id, string text)
        {
            Find<EditText>(id).Text = text;
            Idle();
        }

        /// <summary>What the speech engine has said so far.</summary>
        public static string[] Spoken()
        {
            // The copy is made under the lock, so the caller gets a snapshot that later speech
            // cannot change.
            lock (Android.Speech.Tts.TextToSpeech.Spoken) return Android.Speech.Tts.TextToSpeech.Spoken.ToArray();
        }

        /// <summary>A structure saved as the project saves it, with an empty main grid named like the structure.</summary>
        public static void SaveStructure(string name)
        {
            new Structure(StandIn.Application, name, "").Salva();
            var main = new Grid();
            main.name = name;
            main.SalvaSoloXMLin(GrigliaUtils.pathBase + "/Strutture/" + name);
        }

        /// <summary>The loader's preferences, as it opens them.</summary>
        public static Settings Preferences(Context ctx) => new Settings(ctx, "DATA", new SettingsOb(SecurityController.Salt, ctx.PackageName,
            Android.Provider.Settings.Secure.GetString(ctx.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));

        /// <summary>The dialog on top, or null.</summary>
        public static Dialog TopDialog => StandIn.Dialogs.LastOrDefault();

        /// <summary>Presses a button (AlertDialog.ButtonPositive/Negative/Neutral) of the top dialog.</summary>
        public static void PressDialogButton(int which)
        {
            var d = TopDialog as AlertDialog ?? throw new InvalidOperationException("No alert dialog on screen");
            var b = d.GetButton(which) ?? throw new InvalidOperationException("The dialog has no button " + which);
            Click(b);
        }
    }
}
