// Stand-in for Android.Media.MediaPlayer (Mono.Android): plays nothing, so it is never playing and
// never reports preparation or completion (no Completion event is raised).
using System;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        public MediaPlayer() { }

        public event EventHandler Completion;

        public bool IsPlaying => false;
        public int AudioSessionId { get; } = 1;
        public int Duration => 0;
        public int CurrentPosition => 0;

        public void SetDataSource(string path) { }
        public void Prepare() { }
        public void Start() { }
        public void Pause() { }
        public void Stop() { }
        public void Reset() { }
        public void Release() { }
        public void SeekTo(int msec) { }
        public void SetOnPreparedListener(IOnPreparedListener listener) { }
    }
}
