// Stand-in for Android.Views.IViewParent (Mono.Android): what holds a view (a ViewGroup).
namespace Android.Views
{
    public interface IViewParent
    {
        IViewParent Parent { get; }
    }
}
