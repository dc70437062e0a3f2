// Stand-in for Android.Views.MotionEventActions (Mono.Android): touch actions (real values).
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        HoverExit = 10,
        Mask = 255,
    }
}
