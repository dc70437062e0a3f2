// Stand-in for Android.Text.IEditable (Mono.Android): editable text.
namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence
    {
        void Clear();
    }
}
