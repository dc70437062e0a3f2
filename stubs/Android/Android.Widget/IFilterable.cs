// Stand-in for Android.Widget.IFilterable (Mono.Android): an adapter that can be filtered.
namespace Android.Widget
{
    public interface IFilterable
    {
        Filter Filter { get; }
    }
}
