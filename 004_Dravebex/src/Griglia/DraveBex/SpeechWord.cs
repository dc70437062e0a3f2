namespace DraveBex
{
    /// <summary>
    /// Parola attualmente in lettura dalla sintesi vocale in un foglio del banco (testo e posizione, per l'evidenziazione)
    /// </summary>
    public class SpeechWord
    {
        public string testo;
        public int inizio;
        public int fine;

        public SpeechWord(string testo, int inizio, int fine)
        {
            this.testo = testo;
            this.inizio = inizio;
            this.fine = fine;
        }
    }
}
