// Stand-in for Android.Graphics.Drawables.AnimationDrawable (Mono.Android): a frame animation;
// it only keeps whether it runs (no frames are ever advanced here).
namespace Android.Graphics.Drawables
{
    public class AnimationDrawable : Drawable
    {
        public bool IsRunning { get; private set; }

        public void Start() { IsRunning = true; }

        public override void Draw(Canvas canvas) { }
    }
}
