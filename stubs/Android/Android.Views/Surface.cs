// Stand-in for Android.Views.Surface (Mono.Android): the drawing surface of a SurfaceView.
namespace Android.Views
{
    public class Surface : Java.Lang.Object
    {
        readonly SurfaceView owner;

        internal Surface(SurfaceView owner) { this.owner = owner; }

        /// <summary>Valid while the view is laid out with a size (the stand-in's window is shown).</summary>
        public bool IsValid => owner.Width > 0 && owner.Height > 0;
    }
}
