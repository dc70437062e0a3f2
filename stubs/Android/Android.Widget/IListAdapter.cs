// Stand-in for Android.Widget.IListAdapter (Mono.Android): an adapter for a list.
namespace Android.Widget
{
    public interface IListAdapter : IAdapter
    {
    }
}
