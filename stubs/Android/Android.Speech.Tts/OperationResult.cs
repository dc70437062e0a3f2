// Stand-in for Android.Speech.Tts.OperationResult (Mono.Android): TextToSpeech.SUCCESS / ERROR / STOPPED.
namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Success = 0,
        Error = -1,
        Stopped = -2,
    }
}
