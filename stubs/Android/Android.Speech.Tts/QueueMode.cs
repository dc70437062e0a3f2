// Stand-in for Android.Speech.Tts.QueueMode (Mono.Android): TextToSpeech.QUEUE_FLUSH / QUEUE_ADD.
namespace Android.Speech.Tts
{
    public enum QueueMode
    {
        Flush = 0,
        Add = 1,
    }
}
