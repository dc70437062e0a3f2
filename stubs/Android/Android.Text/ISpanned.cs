// Stand-in for Android.Text.ISpanned (Mono.Android): text with markup spans.
namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }
}
