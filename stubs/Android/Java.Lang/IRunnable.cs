// Stand-in for Java.Lang.IRunnable (Mono.Android): a unit of work posted to a thread or looper.
namespace Java.Lang
{
    public interface IRunnable
    {
        void Run();
    }
}
