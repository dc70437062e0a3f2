// Stand-in for Android.Widget.MediaController (Mono.Android): media playback controls.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { }

        public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IMediaPlayerControl
        {
            int AudioSessionId { get; }
            int BufferPercentage { get; }
            int CurrentPosition { get; }
            int Duration { get; }
            bool IsPlaying { get; }
            bool CanPause();
            bool CanSeekBackward();
            bool CanSeekForward();
            void Pause();
            void SeekTo(int pos);
            void Start();
        }
    }
}
