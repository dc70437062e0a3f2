// Stand-in for Android.Widget.IAdapter (Mono.Android): gives an AdapterView its items and their views.
namespace Android.Widget
{
    public interface IAdapter : System.IDisposable
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent);
    }
}
