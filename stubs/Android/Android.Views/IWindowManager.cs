// Stand-in for Android.Views.IWindowManager (Mono.Android): the window manager of a context.
namespace Android.Views
{
    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }
}
