// Stand-in for Android.Media.MediaRecorder (Mono.Android): the device has no microphone here; the recorder
// keeps its settings and records nothing (no output file is written).
namespace Android.Media
{
    public class MediaRecorder : Java.Lang.Object
    {
        private AudioSource source;
        private OutputFormat format;
        private AudioEncoder encoder;
        private string outputFile;

        public MediaRecorder() { }

        public void SetAudioSource(AudioSource audioSource) { source = audioSource; }
        public void SetOutputFormat(OutputFormat outputFormat) { format = outputFormat; }
        public void SetAudioEncoder(AudioEncoder audioEncoder) { encoder = audioEncoder; }
        public void SetOutputFile(string path) { outputFile = path; }
        public void Prepare() { }
        public void Start() { }
        public void Stop() { }
        public void Reset() { source = 0; format = 0; encoder = 0; outputFile = null; }
        public void Release() { Reset(); }
    }
}
