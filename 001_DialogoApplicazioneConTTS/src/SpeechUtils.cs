/*
 * Process-wide reading and paused flags, both false at start.
 */
using Android.Speech.Tts;

namespace Base
{
    public class SpeechUtils
    { 
        public static bool IsReading = false;
        public static bool IsPaused = false; 
    }
}
