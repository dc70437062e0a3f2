namespace DraveBex
{
    /// <summary>
    /// Lettura in corso del banco, da fermare quando si scrive altro testo
    /// </summary>
    public static class SpeechTextUtils
    {
        public static SpeechBenchTask speechWordTask;
    }
}
