// Stand-in for Android.Content.ContextWrapper (Mono.Android): the Context base of Activity and Application.
namespace Android.Content
{
    public class ContextWrapper : Context
    {
    }
}
