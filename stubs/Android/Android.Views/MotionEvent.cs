// Stand-in for Android.Views.MotionEvent (Mono.Android): one touch event, in the view's coordinates
// (X, Y) and the screen's (RawX, RawY).
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        MotionEvent() { }

        public MotionEventActions Action { get; private set; }
        public float RawX { get; private set; }
        public float RawY { get; private set; }
        public float X { get; private set; }
        public float Y { get; private set; }
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }

        public float GetX() => X;
        public float GetY() => Y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, X = x, Y = y, RawX = x, RawY = y };

        /// <summary>Moves the event into a child's coordinates.</summary>
        public void OffsetLocation(float deltaX, float deltaY) { X += deltaX; Y += deltaY; }

        public void Recycle() { }
    }
}
