// Stand-in for Android.Views.ISurfaceHolderCallback (Mono.Android): told when a surface is made, resized, destroyed.
namespace Android.Views
{
    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }
}
