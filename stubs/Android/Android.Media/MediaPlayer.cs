// Stand-in for Android.Media.MediaPlayer (Mono.Android): decodes and plays nothing. Prepare() on a data
// source reports the player prepared on the main looper, as Android posts its prepared event; it is
// playing from Start() until Pause(), Stop() or Reset(). Duration and position stay 0, and as nothing
// plays to its end, no Completion event is raised.
using System;
using Android.OS;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener
        {
            void OnPrepared(MediaPlayer mp);
        }

        string dataSource;
        bool playing;
        IOnPreparedListener preparedListener;

        public MediaPlayer() { }

        public event EventHandler Completion;

        public bool IsPlaying => playing;
        public int AudioSessionId { get; } = 1;
        public int Duration => 0;
        public int CurrentPosition => 0;

        public void SetDataSource(string path) { dataSource = path; }

        public void Prepare()
        {
            if (dataSource != null)
                new Handler(Looper.MainLooper).Post(() => preparedListener?.OnPrepared(this));
        }

        public void Start() { playing = true; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
        public void Reset() { playing = false; dataSource = null; }
        public void Release() { Reset(); }
        public void SeekTo(int msec) { }
        public void SetOnPreparedListener(IOnPreparedListener listener) { preparedListener = listener; }
    }
}
