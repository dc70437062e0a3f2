// Stand-in for Android.Text.Method.IMovementMethod (Mono.Android): how a TextView's text scrolls.
namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }
}
