// Stand-in for Android.Widget.SeekBar (Mono.Android): a slider. Every change of Progress raises
// ProgressChanged and calls the change listener (FromUser when the finger moves it, as a drag does).
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;

        public SeekBar(Context context) : base(context) { }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) { listener = l; }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        internal override void OnProgressRefresh(int progress, bool fromUser)
        {
            // Both the listener and ProgressChanged hear each change here, unlike Xamarin.Android,
            // where the event and SetOnSeekBarChangeListener share one listener slot, so setting
            // one replaces the other.
            listener?.OnProgressChanged(this, progress, fromUser);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, fromUser));
        }

        public interface IOnSeekBarChangeListener
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }
}
