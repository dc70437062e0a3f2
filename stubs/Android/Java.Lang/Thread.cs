// Stand-in for Java.Lang.Thread (Mono.Android): a real .NET thread running an IRunnable or Action.
using System;

namespace Java.Lang
{
    public class Thread : Object, IRunnable
    {
        readonly Action action;
        readonly IRunnable runnable;
        System.Threading.Thread thread;

        public Thread() { }
        public Thread(Action action) { this.action = action; }
        public Thread(IRunnable runnable) { this.runnable = runnable; }

        public string Name { get; set; }
        /// <summary>
        /// Defaults to true here, while Java takes the daemon status of the creating thread, so
        /// threads started from main are not daemons.
        /// </summary>
        public bool Daemon { get; set; } = true;

        public virtual void Run()
        {
            if (runnable != null) runnable.Run();
            else action?.Invoke();
        }

        public virtual void Start()
        {
            Android.App.StandIn.BackgroundStarted();
            thread = new System.Threading.Thread(() =>
            {
                try { Run(); }
                catch (System.Threading.ThreadInterruptedException) { }
                catch (System.Exception e) { Android.App.StandIn.ReportBackgroundError(e); }
                finally { Android.App.StandIn.BackgroundFinished(); }
            });
            thread.IsBackground = Daemon;
            if (Name != null) thread.Name = Name;
            thread.Start();
        }

        public void Join() { thread?.Join(); }

        public void Join(long millis) { thread?.Join((int)millis); }

        public static void Sleep(long millis) { System.Threading.Thread.Sleep((int)millis); }

        public static Thread CurrentThread() => new Thread { thread = System.Threading.Thread.CurrentThread };
    }
}
