/*
 * Callbacks a Painter's owner receives on touch down, touch up and destruction.
 */
using Android.Views;

namespace DialogoBuilderLib
{
    public interface IPainterCallback
    {
        void OnTouchDown(Painter p, MotionEvent e);
        void OnTouchUp(Painter p, MotionEvent e);
        void OnDestroy(Painter p);
    }
}
