// Stand-in for Android.Widget.ISpinnerAdapter (Mono.Android): an adapter for a spinner.
namespace Android.Widget
{
    public interface ISpinnerAdapter : IAdapter
    {
    }
}
