// Stand-in for Android.OS.AsyncTask and AsyncTask<TParams,TProgress,TResult> (Mono.Android):
// OnPreExecute on the caller, the background work on a real worker thread, then
// OnProgressUpdate / OnPostExecute / OnCancelled posted to the main looper (OnCancelled also for a
// task cancelled before it ran).
using System;

namespace Android.OS
{
    public enum AsyncTaskStatus { Pending = 0, Running = 1, Finished = 2 }

    public abstract class AsyncTask : Java.Lang.Object
    {
        public static readonly Java.Util.Concurrent.IExecutor ThreadPoolExecutor = new WorkerExecutor();
        /// <summary>
        /// Both executors start each command on a new thread, so tasks may overlap, unlike
        /// Android's SerialExecutor, which runs one task at a time in order.
        /// </summary>
        public static readonly Java.Util.Concurrent.IExecutor SerialExecutor = new WorkerExecutor();

        volatile bool cancelled;
        internal readonly Handler MainHandler = new Handler(Looper.MainLooper);

        public bool IsCancelled => cancelled;

        public AsyncTaskStatus Status { get; internal set; } = AsyncTaskStatus.Pending;

        /// <summary>
        /// mayInterruptIfRunning is ignored here; Android interrupts the worker thread when it is
        /// true.
        /// </summary>
        public bool Cancel(bool mayInterruptIfRunning)
        {
            if (Status == AsyncTaskStatus.Finished || cancelled) return false;
            cancelled = true;
            // as Android's future: a task that never ran still gets OnCancelled on the main thread
            if (Status == AsyncTaskStatus.Pending)
                MainHandler.Post(() => { Status = AsyncTaskStatus.Finished; OnCancelled(); });
            return true;
        }

        /// <summary>Runs work on a worker thread, counted by the stand-in so that the pump waits for it.</summary>
        internal static void RunInWorker(Action work)
        {
            Android.App.StandIn.BackgroundStarted();
            var t = new System.Threading.Thread(() =>
            {
                try { work(); }
                catch (Exception e) { Android.App.StandIn.ReportBackgroundError(e); }
                finally { Android.App.StandIn.BackgroundFinished(); }
            });
            t.IsBackground = true;
            t.Start();
        }

        sealed class WorkerExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
        {
            public void Execute(Java.Lang.IRunnable command) { RunInWorker(command.Run); }
        }

        // Non-generic form: Java.Lang.Object parameters, progress and result.
        protected internal abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);
        protected internal virtual void OnPreExecute() { }
        protected internal virtual void OnPostExecute(Java.Lang.Object result) { }
        protected internal virtual void OnProgressUpdate(params Java.Lang.Object[] values) { }
        protected internal virtual void OnCancelled() { }

        protected void PublishProgress(params Java.Lang.Object[] values)
        {
            if (!cancelled) MainHandler.Post(() => OnProgressUpdate(values));
        }

        public AsyncTask Execute(params Java.Lang.Object[] @params) => ExecuteOnExecutor(SerialExecutor, @params);

        /// <summary>
        /// exec is ignored: the task always runs on its own new thread, whichever executor is
        /// passed.
        /// </summary>
        public AsyncTask ExecuteOnExecutor(Java.Util.Concurrent.IExecutor exec, params Java.Lang.Object[] @params)
        {
            Start(() => DoInBackground(@params), r => OnPostExecute((Java.Lang.Object)r));
            return this;
        }

        internal void Start(Func<object> background, Action<object> post)
        {
            if (Status != AsyncTaskStatus.Pending)
                throw new Java.Lang.IllegalStateException("Cannot execute task: the task is already running or has already been executed.");
            Status = AsyncTaskStatus.Running;
            OnPreExecute();
            RunInWorker(() =>
            {
                object result = null;
                Exception error = null;
                try { result = background(); }
                catch (Exception e) { error = e; }
                MainHandler.Post(() =>
                {
                    Status = AsyncTaskStatus.Finished;
                    // Android throws this on the worker thread; this stub throws it on the main
                    // looper when the posted message runs.
                    if (error != null) throw new Java.Lang.RuntimeException("An error occurred while executing DoInBackground()", error);
                    if (cancelled) OnCancelled();
                    else post(result);
                });
            });
        }
    }

    public abstract class AsyncTask<TParams, TProgress, TResult> : AsyncTask
    {
        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result) { }

        protected virtual void OnProgressUpdate(params TProgress[] values) { }

        protected internal sealed override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params) => null;

        protected void PublishProgress(params TProgress[] values)
        {
            if (!IsCancelled) MainHandler.Post(() => OnProgressUpdate(values));
        }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params) => ExecuteOnExecutor(SerialExecutor, @params);

        public AsyncTask<TParams, TProgress, TResult> ExecuteOnExecutor(Java.Util.Concurrent.IExecutor exec, params TParams[] @params)
        {
            Start(() => RunInBackground(@params), r => OnPostExecute((TResult)r));
            return this;
        }
    }
}
