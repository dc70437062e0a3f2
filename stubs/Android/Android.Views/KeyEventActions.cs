// Stand-in for Android.Views.KeyEventActions (Mono.Android): key actions (real values).
namespace Android.Views
{
    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
    }
}
