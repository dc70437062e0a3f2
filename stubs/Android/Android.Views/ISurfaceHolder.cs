// Stand-in for Android.Views.ISurfaceHolder (Mono.Android): access to a SurfaceView's surface.
namespace Android.Views
{
    public interface ISurfaceHolder
    {
        Surface Surface { get; }
        void AddCallback(ISurfaceHolderCallback callback);
        Android.Graphics.Canvas LockCanvas();
        void UnlockCanvasAndPost(Android.Graphics.Canvas canvas);
    }
}
