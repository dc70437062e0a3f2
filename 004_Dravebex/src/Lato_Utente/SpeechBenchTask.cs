/*
 * Reads the bench text aloud on a background thread, one word or one sentence at a time. Start
 * resets the bench's pause and interrupt flags, marks reading as active and launches Leggi. Leggi
 * splits the text, waits while paused, selects each piece on the UI thread, speaks it and polls
 * until speech ends. It stops early on the bench's interrupt flag or on Stop. At the end it clears
 * the reading state and frees the SpeechTextUtils slot if that slot still holds this task.
 */
using System.Collections.Generic;
using System.Threading;
using Android.Speech.Tts;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Legge ad alta voce il contenuto del banco una parola (o una frase) alla volta, evidenziando quella in lettura;
    /// rispetta la pausa e l'interruzione impostate sul banco.
    /// </summary>
    public class SpeechBenchTask
    {
        private LatoUtente parent;
        private ISheetBenchView banco;
        private bool perFrase;
        /// <summary>
        /// Set by Stop from another thread and polled by the reading loops.
        /// </summary>
        private bool fermato = false;

        public SpeechBenchTask(LatoUtente parent, ISheetBenchView banco, bool perFrase)
        {
            this.parent = parent;
            this.banco = banco;
            this.perFrase = perFrase;
        }

        /// <summary>
        /// Avvia la lettura in background
        /// </summary>
        public void Start()
        {
            banco.SetInterrompiLettura(false);
            banco.SetPausaLettura(false);
            SpeechUtils.IsReading = true;
            new Thread(Leggi).Start();
        }

        /// <summary>
        /// Ferma la lettura
        /// </summary>
        public void Stop()
        {
            fermato = true;
            banco.SetInterrompiLettura(true);
            if (parent.SpeechText != null)
                parent.SpeechText.Stop();
        }

        private List<SpeechWord> Dividi(string testo)
        {
            List<SpeechWord> parti = new List<SpeechWord>();
            int inizio = 0;
            for (int i = 0; i <= testo.Length; i++)
            {
                // A piece ends at the end of the text, at a newline, or at a space, or at one of
                // .!?; in sentence mode. For "ciao a\ntutti" in word mode, the pieces are "ciao"
                // (0, 4), "a" (5, 6) and "tutti" (7, 12).
                bool fine = i == testo.Length || testo[i] == '\n' || (perFrase ? ".!?;".IndexOf(testo[i]) >= 0 : testo[i] == ' ');
                if (!fine)
                    continue;
                // Sentence punctuation stays inside its piece, while a space or newline is left
                // out. In "Ciao. Tu" the first piece is "Ciao." (0, 5), and the second spans (5,
                // 8) including the leading space.
                int f = (i < testo.Length && testo[i] != '\n' && testo[i] != ' ') ? i + 1 : i;
                string parte = testo.Substring(inizio, f - inizio);
                // Whitespace-only pieces, as between double spaces, are dropped.
                if (parte.Trim() != "")
                    parti.Add(new SpeechWord(parte.Trim(), inizio, f));
                inizio = i + 1;
            }
            return parti;
        }

        private void Leggi()
        {
            foreach (SpeechWord parola in Dividi(banco.GetText()))
            {
                while (banco.GetPausaLettura() && !banco.GetInterrompiLettura() && !fermato)
                    Thread.Sleep(100);
                if (banco.GetInterrompiLettura() || fermato)
                    break;
                banco.SetLetturaAttuale(parola);
                parent.RunOnUiThread(() => banco.Seleziona(parola.inizio, parola.fine));
                parent.SpeechText.Speak(parola.testo, QueueMode.Flush, new Dictionary<string, string>());
                // Waits for the speech engine to finish this piece before the next one. Stop cuts
                // the wait short.
                while (parent.SpeechText.State != DialogSpeechText.SpeakState.NotSpeaking && !fermato)
                    Thread.Sleep(50);
            }
            SpeechUtils.IsReading = false;
            banco.SetLetturaAttuale(null);
            parent.RunOnUiThread(() => banco.SelezionaUltimo());
            if (SpeechTextUtils.speechWordTask == this)
                SpeechTextUtils.speechWordTask = null;
        }
    }
}
