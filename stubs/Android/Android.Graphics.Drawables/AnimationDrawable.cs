// Stand-in for Android.Graphics.Drawables.AnimationDrawable (Mono.Android): a frame animation;
// it only keeps whether it runs (no frames are ever advanced here).
namespace Android.Graphics.Drawables
{
    public class AnimationDrawable : Drawable
    {
        readonly System.Collections.Generic.List<(Drawable Frame, int Duration)> frames = new System.Collections.Generic.List<(Drawable, int)>();

        public bool IsRunning { get; private set; }

        public bool OneShot { get; set; }

        public void AddFrame(Drawable frame, int duration) { frames.Add((frame, duration)); }

        public void Start() { IsRunning = true; }

        /// <summary>Draws the first frame (frames are not advanced here).</summary>
        public override void Draw(Canvas canvas)
        {
            if (frames.Count == 0) return;
            frames[0].Frame.Bounds = Bounds;
            frames[0].Frame.Draw(canvas);
        }
    }
}
