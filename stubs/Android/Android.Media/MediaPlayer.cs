// Stand-in for Android.Media.MediaPlayer (Mono.Android): plays nothing; it keeps its data source and state,
// and never reports preparation or completion (no Completion event is raised).
using System;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        private string dataSource;

        public MediaPlayer() { }

        public event EventHandler Completion;

        public bool IsPlaying { get; private set; }
        public int AudioSessionId { get; } = 1;
        public int Duration => 0;
        public int CurrentPosition => 0;

        public void SetDataSource(string path) { dataSource = path; }
        public void Prepare() { }
        public void Start() { }
        public void Pause() { IsPlaying = false; }
        public void Stop() { IsPlaying = false; }
        public void Reset() { IsPlaying = false; dataSource = null; }
        public void Release() { IsPlaying = false; dataSource = null; }
        public void SeekTo(int msec) { }
        public void SetOnPreparedListener(IOnPreparedListener listener) { }
    }
}
