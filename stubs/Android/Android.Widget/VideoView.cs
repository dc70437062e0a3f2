// Stand-in for Android.Widget.VideoView (Mono.Android): a video surface. The stand-in device plays no
// video: it keeps the path it is given, is never playing, and never reports itself prepared.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class VideoView : SurfaceView, MediaController.IMediaPlayerControl
    {
        public VideoView(Context context) : base(context) { }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public string VideoPath { get; private set; }

        public void SetVideoPath(string path) { VideoPath = path; }

        public void SetOnPreparedListener(Android.Media.MediaPlayer.IOnPreparedListener l) { }

        public void Start() { }
        public void Pause() { }
        public void StopPlayback() { }
        public void SeekTo(int msec) { }
        public bool CanPause() => false;
        public bool CanSeekBackward() => false;
        public bool CanSeekForward() => false;
        public int AudioSessionId => 0;
        public int BufferPercentage => 0;
        public int CurrentPosition => 0;
        public int Duration => -1;
        public bool IsPlaying => false;
    }
}
