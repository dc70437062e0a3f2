// Stand-in for Android.Views.ActionMode (Mono.Android): a contextual action bar (text selection...).
namespace Android.Views
{
    public abstract class ActionMode : Java.Lang.Object
    {
        public interface ICallback
        {
        }
    }
}
