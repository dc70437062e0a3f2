// Stand-in for Android.Widget.VideoView (Mono.Android): a video surface over a MediaPlayer (the stand-in's,
// which plays nothing): a path given prepares it, and the prepared listener hears of it on the main
// looper; it is playing from Start() until Pause() or StopPlayback().
using Android.Content;
using Android.Media;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class VideoView : SurfaceView, MediaController.IMediaPlayerControl
    {
        readonly MediaPlayer player = new MediaPlayer();

        public VideoView(Context context) : base(context) { }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string VideoPath { get; private set; }

        public void SetVideoPath(string path)
        {
            VideoPath = path;
            player.Reset();
            player.SetDataSource(path);
            player.Prepare();
        }

        public void SetOnPreparedListener(MediaPlayer.IOnPreparedListener l) { player.SetOnPreparedListener(l); }

        public void Start() { player.Start(); }
        public void Pause() { player.Pause(); }
        public void StopPlayback() { player.Stop(); }
        public void SeekTo(int msec) { }
        public bool CanPause() => false;
        public bool CanSeekBackward() => false;
        public bool CanSeekForward() => false;
        public int AudioSessionId => 0;
        public int BufferPercentage => 0;
        public int CurrentPosition => 0;
        public int Duration => -1;
        public bool IsPlaying => player.IsPlaying;
    }
}
