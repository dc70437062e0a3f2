// Shared helper of the tests: starts screens through the Android stand-in (Android.App.StandIn),
// pumps its main looper until idle, finds views by id and presses them. The stand-in is one device
// for the whole test run, so tests that start screens hold TestHost.Exclusive() while they run.
using System;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Base;

namespace Dialogo.Tests
{
    public static class TestHost
    {
        static readonly SemaphoreSlim device = new SemaphoreSlim(1, 1);

        /// <summary>Takes the device for one test: no screen, dialog or toast is left from another test.</summary>
        public static IDisposable Exclusive()
        {
            device.Wait();
            StandIn.Reset();
            return new Release();
        }

        sealed class Release : IDisposable
        {
            int done;
            public void Dispose()
            {
                if (Interlocked.Exchange(ref done, 1) != 0) return;
                try { StandIn.Reset(); } finally { device.Release(); }
            }
        }

        /// <summary>The loader's set-up after the licence and integrity checks (which refuse on the stand-in),
        /// done with the project's own methods as MainLoadActivity's loader does: data folders, screen metrics,
        /// fonts, scan parameters, cell types. Needs the app's resources and assets in the test output.</summary>
        public static void SetUpAfterCheck()
        {
            Context ctx = StandIn.Application;
            string dialog = ctx.GetDir("Dialog", FileCreationMode.Private).Path;
            GrigliaUtils.pathBase = dialog + "/Dialog";
            new Java.IO.File(GrigliaUtils.pathBase + "/Strutture/").Mkdirs();
            new Java.IO.File(dialog + "/PACS/").Mkdirs();
            DialogUtils.dm = new DisplayMetrics();
            DialogUtils.dm.SetTo(ctx.Resources.DisplayMetrics);
            Fonts.initializefonts(ctx);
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

        /// <summary>The view with that id in the top dialog or the current screen; fails the test if absent.</summary>
        public static T Find<T>(int id) where T : View =>
            StandIn.FindView(id) as T ?? throw new InvalidOperationException("No " + typeof(T).Name + " " + StandIn.ResourceName(id) + " on screen");

        /// <summary>Clicks the view with that id, then runs the looper until idle.</summary>
        public static void Click(int id) => Click(Find<View>(id));

        public static void Click(View view)
        {
            view.PerformClick();
            Idle();
        }

        /// <summary>Types a text into the EditText with that id (its text becomes exactly that).</summary>
        public static void Type(int id, string text)
        {
            Find<EditText>(id).Text = text;
            Idle();
        }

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
