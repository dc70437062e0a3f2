// Stand-in for Android.Speech.Tts.TextToSpeech (Mono.Android): a speech engine that "speaks" by reporting
// "TTS: <text>" through the stand-in's output (StandIn.Report) and recording it in Spoken. Initialisation is reported to the
// OnInit listener through the main looper, as the real service does once it is bound.
using System.Collections.Generic;
using Android.Content;

namespace Android.Speech.Tts
{
    public class TextToSpeech : Java.Lang.Object
    {
        public interface IOnInitListener
        {
            void OnInit(OperationResult status);
        }

        public class EngineInfo : Java.Lang.Object
        {
            public string Name;
            public string Label;
        }

        public static class Engine
        {
            public const string ActionInstallTtsData = "android.speech.tts.engine.INSTALL_TTS_DATA";
        }

        // The stand-in's only engine.
        private const string EngineName = "dialogo.standin.tts";

        // Every utterance spoken by any TextToSpeech of this process, in order (stand-in only: for tests and the host).
        public static readonly List<string> Spoken = new List<string>();

        private readonly IOnInitListener listener;
        private bool shutdown;

        public TextToSpeech(Context context, IOnInitListener listener) : this(context, listener, null) { }

        public TextToSpeech(Context context, IOnInitListener listener, string engine)
        {
            this.listener = listener;
            if (listener != null)
                new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => listener.OnInit(shutdown ? OperationResult.Error : OperationResult.Success));
        }

        public Java.Util.Locale Language { get; private set; } = Java.Util.Locale.Default;

        public IList<EngineInfo> Engines => new List<EngineInfo> { new EngineInfo { Name = EngineName, Label = "Dialogo stand-in TTS" } };

        // Utterances are "spoken" at once: the engine is never busy afterwards.
        public bool IsSpeaking => false;

        public virtual OperationResult Speak(string text, QueueMode queueMode, IDictionary<string, string> @params)
        {
            if (shutdown) return OperationResult.Error;
            if (text == null) return OperationResult.Success;
            lock (Spoken) Spoken.Add(text);
            Android.App.StandIn.Report("TTS: " + text);
            return OperationResult.Success;
        }

        public virtual OperationResult Stop() => shutdown ? OperationResult.Error : OperationResult.Success;

        public virtual void Shutdown() { shutdown = true; }

        public LanguageAvailableResult IsLanguageAvailable(Java.Util.Locale loc)
        {
            if (loc == null || loc.Language.Length == 0) return LanguageAvailableResult.NotSupported;
            if (loc.Variant.Length > 0) return LanguageAvailableResult.CountryVarAvailable;
            return loc.Country.Length > 0 ? LanguageAvailableResult.CountryAvailable : LanguageAvailableResult.Available;
        }

        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc)
        {
            var r = IsLanguageAvailable(loc);
            if (r >= LanguageAvailableResult.Available) Language = loc;
            return r;
        }
    }
}
