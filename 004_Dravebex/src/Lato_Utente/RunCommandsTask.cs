/*
 * Runs a list of commands for a cell as soon as the object is built. Each command is a string
 * list: the first item names the command and the later items are its parameters. Esegui walks the
 * list in order and hands each command to EseguiComando, which picks the active bench from
 * parent.currentSheetBench and calls into it, the multimedia bench, the prediction manager, text
 * to speech or grid navigation. An "Attendi" command stops the walk and reposts it on the handler,
 * to resume after the delay. Grid jumps share the history list percorsoIndietro and its position
 * indicePercorso with parent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Esegue in ordine i comandi di una cella (o della griglia, cella null): salti tra griglie e strutture,
    /// lettura di testi, suoni, attese, avvio di applicazioni, comandi dei banchi e della predizione.
    /// Il lavoro parte dal costruttore.
    /// </summary>
    public class RunCommandsTask
    {
        private LatoUtente parent;
        private CellaView cella;
        private List<List<string>> comandi;
        /// <summary>
        /// A Handler made with no Looper argument binds to the looper of the thread that builds
        /// this task, so the delayed resumes after "Attendi" run on that thread.
        /// </summary>
        private Handler handler = new Handler();

        public RunCommandsTask(LatoUtente parent, CellaView cv, List<List<string>> comandi)
        {
            this.parent = parent;
            this.cella = cv;
            // A null list is treated as empty, so Esegui runs nothing and returns.
            this.comandi = comandi ?? new List<List<string>>();
            // Set before Esegui starts, so parent already holds this task while the first commands
            // run and while any delayed part is pending.
            parent.runCommandTask = this;
            Esegui(0);
        }

        private static string Parametro(List<string> comando, int i)
        {
            // A missing parameter gives "" instead of throwing. For example, ["Salta a Griglia"]
            // looks up the grid named "".
            return comando.Count > i ? comando[i] : "";
        }

        /// <summary>
        /// Esegue i comandi dall'indice dato; "Attendi" riprende dopo l'attesa
        /// </summary>
        private void Esegui(int indice)
        {
            for (int i = indice; i < comandi.Count; i++)
            {
                List<string> comando = comandi[i];
                // Null or empty entries are skipped, because comando[0] would fail on them.
                if (comando == null || comando.Count == 0)
                    continue;
                if (comando[0] == "Attendi")
                {
                    double secondi;
                    // A comma is read as a decimal point, so "1,5" becomes 1.5 seconds and a 1500
                    // ms delay. If parsing fails, secondi stays 0 and the rest still resumes
                    // through the handler rather than at once.
                    double.TryParse(Parametro(comando, 1).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out secondi);
                    int prossimo = i + 1;
                    handler.PostDelayed(() => Esegui(prossimo), (long)(secondi * 1000));
                    // Returning ends this pass. Everything after the pause runs in the Esegui call
                    // posted above, starting at prossimo.
                    return;
                }
                try
                {
                    EseguiComando(comando);
                }
                catch (Exception e)
                {
                    // A failing command is logged and the loop goes on with the next one, so one
                    // error does not stop the rest of the list.
                    DialogUtils.SaveError(GetType().ToString(), e.Message + "\n" + e.StackTrace);
                }
            }
        }

        private void EseguiComando(List<string> comando)
        {
            // At most one of calcoli, testi and simboli is non-null, the one matching the active
            // bench. foglio is whichever of the text or calculation sheets is active. multimedia
            // is taken whatever the active bench.
            BancoCalcoliView calcoli = parent.currentSheetBench == TipoCella.Calcoli ? parent.bancoCalcoliView : null;
            BancoTestiView testi = parent.currentSheetBench == TipoCella.Testo ? parent.bancoTestoView : null;
            ISheetBenchView foglio = calcoli != null ? (ISheetBenchView)calcoli : testi;
            BancoSimboliView simboli = parent.currentSheetBench == TipoCella.Simboli ? parent.bancoSimboliView : null;
            BancoMultimediaView multimedia = parent.bancoMultimediaView;
            // On the symbols bench, the prediction commands go to that bench's own manager.
            // Otherwise, and also when bancoSimboliView is null, they go to parent's manager.
            PredictionManager predizione = parent.currentSheetBench == TipoCella.Simboli && parent.bancoSimboliView != null ? parent.bancoSimboliView.predictionManager : parent.predictionManager;

            switch (comando[0])
            {
                // Salti
                case "Salta a Griglia":
                    // IndexOf gives -1 for an unknown grid name, and SaltaA then does nothing.
                    SaltaA(parent.attuale.IndexOf(Parametro(comando, 1)));
                    break;
                case "Salta a Home":
                    // The home grid is the one whose name matches the structure's own name.
                    SaltaA(parent.attuale.IndexOf(parent.attuale.Name));
                    break;
                case "Salta a Precedente":
                    // indicePercorso counts the history entries up to the current grid, which is
                    // percorsoIndietro[indicePercorso - 1]. With history [0, 3, 5] and index 3,
                    // this moves to index 2 and shows grid 3. The first entry can't be left.
                    if (parent.indicePercorso > 1)
                    {
                        parent.indicePercorso--;
                        MostraGriglia(parent.percorsoIndietro[parent.indicePercorso - 1]);
                    }
                    break;
                case "Salta a Successiva":
                    // Going forward is possible only after a step back. Continuing the example,
                    // index 2 < 3, so it becomes 3 and grid 5 is shown again. The history itself
                    // is not changed.
                    if (parent.indicePercorso < parent.percorsoIndietro.Count)
                    {
                        parent.indicePercorso++;
                        MostraGriglia(parent.percorsoIndietro[parent.indicePercorso - 1]);
                    }
                    break;
                case "Salta a Struttura":
                    SaltaAStruttura(Parametro(comando, 1));
                    break;

                // Voce, suoni, applicazioni
                case "Leggi Testo":
                    // QueueMode.Flush drops any speech in progress and reads the new text at once.
                    parent.SpeechText.Speak(Parametro(comando, 1), QueueMode.Flush, new Dictionary<string, string>());
                    break;
                case "Riproduci Suono":
                    RiproduciSuono(Parametro(comando, 1));
                    break;
                case "Avvia Applicazione":
                    // The package name is the third item of the command, not the second. A package
                    // with no launch intent gives null, and nothing starts.
                    Intent app = parent.PackageManager.GetLaunchIntentForPackage(Parametro(comando, 2));
                    if (app != null)
                        parent.StartActivity(app);
                    break;
                case "Riposo":
                    if (parent.eyetrackUtils != null)
                        parent.eyetrackUtils.Pause();
                    break;

                // Banco
                case "Scrivi":
                    // The text bench also gets the current case mode, while the calculation bench
                    // gets the raw string.
                    if (testi != null) testi.Scrivi(Parametro(comando, 1), parent.maiuscOn);
                    if (calcoli != null) calcoli.Scrivi(Parametro(comando, 1));
                    break;
                case "Spazio":
                    // A space and a newline are written with UpperCases.Undefined instead of the
                    // current case mode.
                    if (testi != null) testi.Scrivi(" ", UpperCases.Undefined);
                    if (calcoli != null) calcoli.Scrivi(" ");
                    break;
                case "A Capo":
                    if (testi != null) testi.Scrivi("\n", UpperCases.Undefined);
                    if (calcoli != null) calcoli.NewRow();
                    break;
                case "Cancella Carattere":
                    if (testi != null) testi.CancellaCarattere();
                    if (calcoli != null) calcoli.CancellaCarattere();
                    break;
                case "Cancella Parola":
                    if (testi != null) testi.CancellaParola();
                    if (calcoli != null) calcoli.CancellaParola();
                    break;
                case "Cancella Tutto":
                    if (testi != null) testi.CancellaTutto();
                    if (calcoli != null) calcoli.CancellaTutto();
                    // On the symbols bench, clearing re-adds a first empty symbol, using the font
                    // size, font and color set in parent.CBanco.
                    if (parent.currentSheetBench == TipoCella.Simboli && parent.bancoSimboliView != null)
                        parent.bancoSimboliView.AddFirstEmptySimbol(parent, parent.CBanco.Xml_sizeFont, Fonts.getFontByName(parent.CBanco.Xml_tipoFont), parent.CBanco.textColor);
                    break;
                case "Annulla Cancella":
                    if (testi != null) testi.AnnullaCancella();
                    break;
                case "Maiuscolo":
                    // Toggles between ToUpper and Undefined. From ToLower, one press goes straight
                    // to ToUpper. Minuscolo below mirrors this.
                    parent.maiuscOn = parent.maiuscOn == UpperCases.ToUpper ? UpperCases.Undefined : UpperCases.ToUpper;
                    break;
                case "Minuscolo":
                    parent.maiuscOn = parent.maiuscOn == UpperCases.ToLower ? UpperCases.Undefined : UpperCases.ToLower;
                    break;
                case "Centrato":
                    if (testi != null) testi.Allinea(GravityFlags.CenterHorizontal);
                    break;
                case "Allinea Destra":
                    if (testi != null) testi.Allinea(GravityFlags.End);
                    break;
                case "Allinea Sinistra":
                    if (testi != null) testi.Allinea(GravityFlags.Start);
                    break;
                case "Grassetto":
                case "Corsivo":
                case "Sottolineato":
                case "Barrato":
                    // The command name itself is passed on as the style name.
                    if (testi != null) testi.CambiaStile(comando[0]);
                    break;
                case "Leggi":
                    if (foglio != null)
                        parent.SpeechText.Speak(foglio.GetText(), QueueMode.Flush, new Dictionary<string, string>());
                    break;
                case "Leggi e Evidenzia Parola":
                case "Leggi e Evidenzia Frase":
                    if (foglio != null)
                    {
                        // Any reading already running is stopped before the shared static slot is
                        // replaced, so two reading threads don't speak over each other. The new
                        // task is also kept in parent.taskLetturaBanco.
                        if (SpeechTextUtils.speechWordTask != null)
                            SpeechTextUtils.speechWordTask.Stop();
                        SpeechTextUtils.speechWordTask = parent.taskLetturaBanco = new SpeechBenchTask(parent, foglio, comando[0] == "Leggi e Evidenzia Frase");
                        SpeechTextUtils.speechWordTask.Start();
                    }
                    break;
                case "Pausa Lettura":
                    if (foglio != null) foglio.SetPausaLettura(true);
                    break;
                case "Riprendi Lettura":
                    if (foglio != null) foglio.SetPausaLettura(false);
                    break;
                case "Stop Lettura":
                    // A word-by-word reading is stopped through its task. Otherwise, plain speech
                    // started by "Leggi" or "Leggi Testo" is stopped.
                    if (SpeechTextUtils.speechWordTask != null)
                        SpeechTextUtils.speechWordTask.Stop();
                    else
                        parent.SpeechText.Stop();
                    break;
                case "Scorri Su":
                case "Scorri Giu":
                    // When the text or symbols bench shows its document list, up and down scroll
                    // that list. Otherwise they move the cursor by one line on the active sheet,
                    // whose type the ternary joins as EditText.
                    if (testi != null && testi.Mode == SheetBenchMode.Displaying)
                        testi.ScorriDocumenti(comando[0] == "Scorri Su");
                    else if (simboli != null && simboli.Mode == SheetBenchMode.Displaying)
                        simboli.ScorriDocumenti(comando[0] == "Scorri Su");
                    else if (testi != null || calcoli != null)
                        SpostaCursore(testi != null ? (EditText)testi : calcoli, comando[0]);
                    break;
                case "Scorri Destra":
                case "Scorri Sinistra":
                case "Scorri all'inizio":
                case "Scorri alla fine":
                    if (testi != null || calcoli != null)
                        SpostaCursore(testi != null ? (EditText)testi : calcoli, comando[0]);
                    break;

                // Documenti dei banchi testi e simboli
                case "Nuovo Documento":
                    if (testi != null) testi.NuovoDocumento();
                    if (simboli != null) simboli.NuovoDocumento();
                    break;
                case "Salva Documento":
                    if (testi != null) testi.SalvaDocumento();
                    if (simboli != null) simboli.SalvaDocumento();
                    break;
                case "Visualizza Documenti":
                case "Carica Documento":
                    // Both commands toggle the document list. When it is not shown they open it.
                    // When it is shown, "Carica Documento" loads the selected document and
                    // "Visualizza Documenti" closes the list.
                    bool carica = comando[0] == "Carica Documento";
                    if (testi != null)
                    {
                        if (testi.Mode != SheetBenchMode.Displaying) testi.VisualizzaDocumenti(parent);
                        else if (carica) testi.CaricaSelezionato();
                        else testi.ChiudiDocumenti();
                    }
                    if (simboli != null)
                    {
                        if (simboli.Mode != SheetBenchMode.Displaying) simboli.VisualizzaDocumenti(parent);
                        else if (carica) simboli.CaricaSelezionato();
                        else simboli.ChiudiDocumenti();
                    }
                    break;
                case "Cancella Documento":
                    if (testi != null) testi.CancellaDocumento(parent);
                    if (simboli != null) simboli.CancellaDocumento(parent);
                    break;
                case "Salva Report":
                    // The report is saved under the current structure's name.
                    if (simboli != null) simboli.SalvaReport(parent.attuale.Name);
                    break;
                case "Rinomina Documento":
                    if (testi != null) testi.RinominaDocumento();
                    break;

                // Cambio banco
                case "Banco Testo":
                    parent.CambiaBanco(TipoCella.Testo);
                    break;
                case "Banco Calcoli":
                    parent.CambiaBanco(TipoCella.Calcoli);
                    break;
                case "Banco Simboli":
                    parent.CambiaBanco(TipoCella.Simboli);
                    break;

                // Calcolatrice
                case "Somma":
                    if (calcoli != null) calcoli.Somma();
                    break;
                case "Sottrazione":
                    if (calcoli != null) calcoli.Sottrazione();
                    break;
                case "Moltiplicazione":
                    if (calcoli != null) calcoli.Moltiplicazione();
                    break;
                case "Divisione":
                    if (calcoli != null) calcoli.Divisione();
                    break;
                case "Risolvi":
                    if (calcoli != null) calcoli.Risolvi();
                    break;

                // Multimedia
                case "Play":
                    if (multimedia != null) multimedia.Play();
                    break;
                case "Pausa":
                    if (multimedia != null) multimedia.TryPause();
                    break;
                case "Stop":
                    if (multimedia != null) multimedia.Stop();
                    break;
                case "Elenca Audio":
                    if (multimedia != null) multimedia.ElencaAudio(parent);
                    break;
                case "Elenca Video":
                    if (multimedia != null) multimedia.ElencaVideo(parent);
                    break;
                case "Scorri elenco su":
                    if (multimedia != null) multimedia.ScorriSu();
                    break;
                case "Scorri elenco giu":
                    if (multimedia != null) multimedia.ScorriGiu();
                    break;
                case "Riproduci Successivo":
                    if (multimedia != null) multimedia.RiproduciSuccessivo();
                    break;
                case "Riproduci Precedente":
                    if (multimedia != null) multimedia.RiproduciPrecedente();
                    break;
                case "Pulisci Coda di Riproduzione":
                    if (multimedia != null) multimedia.Svuota();
                    break;
                case "Riproduci Audio":
                case "Riproduci Video":
                case "Riproduci Flash":
                    // The media type comes from the command's last word (see TipoMedia).
                    if (multimedia != null) multimedia.Riproduci(Parametro(comando, 1), TipoMedia(comando[0]));
                    break;
                case "Aggiungi Audio":
                case "Aggiungi Video":
                case "Aggiungi Flash":
                    if (multimedia != null) multimedia.CaricaFile(Parametro(comando, 1), TipoMedia(comando[0]));
                    break;

                // Predizione
                case "Aggiungi Parola":
                    if (predizione != null) predizione.AddSelectedWord();
                    break;
                case "Rimuovi Parola":
                    if (predizione != null) predizione.RemoveSelectedWord();
                    break;
                case "Risultati Successivi":
                    if (predizione != null) predizione.ShowNextResults();
                    break;
                case "Risultati Precedenti":
                    if (predizione != null) predizione.ShowPreviousResult();
                    break;
            }
        }

        /// <summary>
        /// Sposta il cursore del foglio (banco testi o calcoli): un carattere, una riga, inizio o fine
        /// </summary>
        private static void SpostaCursore(EditText foglio, string comando)
        {
            string t = foglio.Text;
            // The selection start is clamped into 0..length, so a negative value counts as
            // position 0.
            int pos = Math.Min(Math.Max(foglio.SelectionStart, 0), t.Length);
            // This is the start of the current line. For "ab\ncde" with pos 5 (before "e"),
            // LastIndexOf('\n', 4) is 2, so inizioRiga is 3 and colonna is 2.
            int inizioRiga = pos == 0 ? 0 : t.LastIndexOf('\n', pos - 1) + 1;
            int colonna = pos - inizioRiga;
            switch (comando)
            {
                case "Scorri Sinistra":
                    pos = Math.Max(0, pos - 1);
                    break;
                case "Scorri Destra":
                    pos = Math.Min(t.Length, pos + 1);
                    break;
                case "Scorri all'inizio":
                    pos = 0;
                    break;
                case "Scorri alla fine":
                    pos = t.Length;
                    break;
                case "Scorri Su":
                    if (inizioRiga > 0)
                    {
                        // When inizioRiga is 1 the text starts with "\n", and LastIndexOf at -1
                        // would throw, so that case is set to 0. For "ab\ncde" with pos 5,
                        // inizioPrecedente is 0 and the line above is 2 long, so pos becomes 0 +
                        // min(2, 2) = 2, the end of "ab".
                        int inizioPrecedente = inizioRiga == 1 ? 0 : t.LastIndexOf('\n', inizioRiga - 2) + 1;
                        pos = inizioPrecedente + Math.Min(colonna, inizioRiga - 1 - inizioPrecedente);
                    }
                    break;
                case "Scorri Giu":
                    // IndexOf from pos accepts pos equal to the length and gives -1. On the last
                    // line the cursor stays put. For "ab\ncde" with pos 1, fineRiga is 2,
                    // fineSuccessiva is 6, and pos becomes 3 + min(1, 3) = 4.
                    int fineRiga = t.IndexOf('\n', pos);
                    if (fineRiga >= 0)
                    {
                        int fineSuccessiva = t.IndexOf('\n', fineRiga + 1);
                        if (fineSuccessiva < 0)
                            fineSuccessiva = t.Length;
                        // The column is clamped to the next line's length, so a long line moves
                        // down onto the end of a shorter one.
                        pos = fineRiga + 1 + Math.Min(colonna, fineSuccessiva - fineRiga - 1);
                    }
                    break;
            }
            foglio.RequestFocus();
            foglio.SetSelection(pos);
            // After the programmatic move, only the text bench is told that the selection changed.
            if (foglio is BancoTestiView)
                ((BancoTestiView)foglio).TextOrSelectionChange();
        }

        private static MultimediaType TipoMedia(string comando)
        {
            // Any command not ending in "Video" or "Flash" counts as audio.
            if (comando.EndsWith("Video")) return MultimediaType.Video;
            if (comando.EndsWith("Flash")) return MultimediaType.Flash;
            return MultimediaType.Audio;
        }

        /// <summary>
        /// Salto a un'altra griglia della struttura: entra nel percorso per Precedente/Successiva
        /// </summary>
        private void SaltaA(int indice)
        {
            // A negative index, from an unknown grid name, is ignored.
            if (indice < 0)
                return;
            // After steps back, the forward entries are dropped before the new grid is added. With
            // [0, 3, 5] at index 2, SaltaA(7) gives [0, 3, 7] and index 3.
            if (parent.indicePercorso < parent.percorsoIndietro.Count)
                parent.percorsoIndietro.RemoveRange(parent.indicePercorso, parent.percorsoIndietro.Count - parent.indicePercorso);
            parent.percorsoIndietro.Add(indice);
            parent.indicePercorso = parent.percorsoIndietro.Count;
            MostraGriglia(indice);
        }

        private void MostraGriglia(int indice)
        {
            // The grid being left is kept in grigliaPrecedente before the new one replaces it, and
            // preparaCelle then rebuilds the cells for it.
            parent.grigliaPrecedente = parent.griglia;
            parent.griglia = parent.attuale.griglie[indice];
            parent.preparaCelle();
        }

        /// <summary>
        /// Salto a un'altra struttura: la si carica e se ne mostra la griglia principale
        /// </summary>
        private void SaltaAStruttura(string nome)
        {
            string path = GrigliaUtils.pathBase + "/Strutture/" + nome;
            Structure nuova = Structure.CaricaInContext(path + "/" + nome + ".dsrt", parent);
            // Nothing changes unless the structure loads and holds a grid named like itself, which
            // is the one shown first.
            if (nuova == null || nuova.IndexOf(nuova.Name) == -1)
                return;
            parent.attuale = nuova;
            GrigliaUtils.pathStrutture = path;
            DialogUtils.CalcolaListaStili(path);
            // History is reset here, so the SaltaA call below starts it again as [home] with index
            // 1.
            parent.percorsoIndietro = new List<int>();
            parent.indicePercorso = 0;
            SaltaA(nuova.IndexOf(nuova.Name));
        }

        private void RiproduciSuono(string nome)
        {
            // An existing file path is used as given. Otherwise the name is looked up in the Suoni
            // folder of the current grid, and if nothing is found the sound is silently skipped.
            string path = System.IO.File.Exists(nome) ? nome : GrigliaUtils.pathStrutture + "/Griglie/" + parent.griglia.name + "/Suoni/" + nome;
            if (!System.IO.File.Exists(path))
                return;
            MediaPlayer player = new MediaPlayer();
            player.SetDataSource(path);
            // Each sound gets its own player, released when playback ends. Prepare is synchronous,
            // so Start follows only once the file is ready.
            player.Completion += (s, e) => player.Release();
            player.Prepare();
            player.Start();
        }
    }
}
