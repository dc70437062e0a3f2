// Stand-in for Java.Util.Concurrent.IExecutor (Mono.Android): runs submitted work (AsyncTask executors).
namespace Java.Util.Concurrent
{
    public interface IExecutor
    {
        void Execute(Java.Lang.IRunnable command);
    }
}
