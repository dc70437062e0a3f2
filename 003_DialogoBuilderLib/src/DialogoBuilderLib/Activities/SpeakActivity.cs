using Android.App;
using Android.Speech.Tts;
using Java.Util;

namespace DialogoBuilderLib
{
    /// <summary>
    /// Activity dell'editor che fa ascoltare i testi: tiene la sintesi vocale (SpeechText)
    /// e riceve l'esito della sua inizializzazione.
    /// </summary>
    public class SpeakActivity : Activity, TextToSpeech.IOnInitListener
    {
        public TextToSpeech SpeechText { get; set; }

        public virtual void OnInit(OperationResult status)
        {
            if (status == OperationResult.Success && SpeechText != null)
                SpeechText.SetLanguage(Locale.Default);
        }

        protected override void OnDestroy()
        {
            if (SpeechText != null)
            {
                SpeechText.Stop();
                SpeechText.Shutdown();
                SpeechText = null;
            }
            base.OnDestroy();
        }
    }
}
