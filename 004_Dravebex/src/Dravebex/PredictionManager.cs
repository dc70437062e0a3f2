using System;
//using Android.Support.V7.App;
using Android.Widget;
using Android.Preferences;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Views;
using AlertDialog = Android.App.AlertDialog;
//using Android.Paging.Keyboard;
using System.Collections.Generic;

using Base;
using static Android.Views.View;

namespace DraveBex
{
    /// <summary>
    /// Oggetto per raggruppare la gestione delle predizioni
    /// </summary>
    public class PredictionManager
    {
        LatoUtente activity;
        DictionaryDB wordDB;
        public int SearchPosition { get { return searchposition; } set { searchposition = value; } }
        IPredicable listener = null;


        int searchposition = 0;
        string lastWord = "";
        bool canGoNext = true;
        /// <summary>
        /// Timestamp del risultato di predizione, utile per non invalidare i risultati se in esecuzione concorrente
        /// </summary>
        long ticksOfLastResult = 0;

        /// <summary>
        /// Crea una nuova predizione
        /// </summary>
        /// <param name="latoUtente">Contesto a cui agganciarsi</param>
        public PredictionManager(LatoUtente latoUtente)
        {
            activity = latoUtente;
            Settings settings = new Settings(activity, "DATA", new SettingsOb(SecurityController.Salt, activity.PackageName, Android.Provider.Settings.Secure.GetString(activity.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
            Android.Content.Res.Resources res = activity.Resources;
            Android.Content.Res.Configuration conf = res.Configuration;
            string dictionaryFile = "Dictionary-";
            switch (conf.Locale.Language)
            {
                case "it":
                    dictionaryFile += "It";
                    break;
                case "es":
                    dictionaryFile += "Es";
                    break;
                case "fr":
                    dictionaryFile += "Fr";
                    break;
                case "de":
                    dictionaryFile += "De";
                    break;
                default:
                    dictionaryFile += "En";
                    break;
            }
            wordDB = new DictionaryDB(dictionaryFile, settings.GetValue("PredictionOrder", PredictionOrder.MoreUsed));
        }

        /// <summary>
        /// Resetta il listener alle predizioni
        /// </summary>
        public void ResetListener()
        {
            if(listener != null)
                listener.SelectionChanged -= SelectionChanged;
        }

        /// <summary>
        /// Imposta il listener alle predizioni
        /// </summary>
        /// <param name="listener">Listener per ricevere le predizioni</param>
        public void SetListener(IPredicable listener)
        {
            this.ResetListener();
            this.listener = listener;
            if (this.listener != null)
                this.listener.SelectionChanged += SelectionChanged;
        }

        /// <summary>
        /// Metodo legato alla selezione nel foglio di testo del contesto che cambia, imposta le predizioni
        /// </summary>
        /// <param name="sender">L'oggetto che ha effettutato la modifica (c'ontrollare se è sheetbench)</param>
        /// <param name="events">Argomenti passati dal documento sulla modifica , contengono la parola da matchare col dizionario</param>
        public async void SelectionChanged(object sender, SheetBenchSelectionChangedEventArgs events)
        {
            ticksOfLastResult = DateTime.Now.Ticks;
            long ticksBeforeQuery = DateTime.Now.Ticks;
            if (events.MatchWord != lastWord && events.MatchWord != "")
            {
                this.ResetSearchPosition();
                lastWord = events.MatchWord;
            }
            if (events.SaveLastWord)
            {
                lastWord = events.MatchWord;
                this.AddSelectedWordSilencly();
                events = new SheetBenchSelectionChangedEventArgs("", events.UpperCaseMode);
            }
            CellaView[] tmppredictions = activity.griglia.GetOnlyPredictionCells();
            CellaView[] predictions = new CellaView[tmppredictions.Length];
            int j = 0;
            foreach(CellaView cv in tmppredictions)
            {
                predictions[j] = new CellaView(activity);
                predictions[j].cloneCop(cv);
                predictions[j].testo = "";
                j++;
            }
            if(events.MatchWord != "" && predictions.Length != 0)
            {
                wordDB.Open();
                string[] results = await wordDB.GetResults(events.MatchWord, this.SearchPosition * predictions.Length, predictions.Length);
                // Ritorno n risultati in base alle celle
                if (results != null && results.Length != 0)
                {
                    for (int i = 0; i < results.Length; i++)
                    {
                        if(i < predictions.Length)
                        {
                            string overString = results[i].Substring(events.MatchWord.Length);
                            switch(events.UpperCaseMode)
                            {
                                case UpperCases.ToUpper:
                                    overString = overString.ToUpper();
                                    break;
                                case UpperCases.ToLower:
                                    overString = overString.ToLower();
                                    break;
                                case UpperCases.Undefined:
                                    break;
                            }
                            results[i] = events.MatchWord + overString;
                            predictions[i].testo = results[i];
                        }
                    }
                    if (results.Length == predictions.Length)
                        canGoNext = true;
                    else
                        canGoNext = false;
                }
            }
            // Aggiorno le celle
            j = 0;
            if(ticksOfLastResult <= ticksBeforeQuery)
            {
                foreach(CellaView cv in predictions)
                {
                    tmppredictions[j].testo = cv.testo;
                    tmppredictions[j].Invalidate();
                    tmppredictions[j].SetOnClickListener(new PredictionCellClickListener(activity, this, this.listener));
                    j++;
                }
            }
        }

        /// <summary>
        /// Mostra i prossimi risultati dalla predizione
        /// </summary>
        public void ShowNextResults()
        {
            if(canGoNext)
            {
                this.SearchPosition++;
                listener.TextOrSelectionChange();
            }
        }

        /// <summary>
        /// Mostra i precedenti risultati dalla predizione
        /// </summary>
        public void ShowPreviousResult()
        {
            if(this.SearchPosition > 0)
            {
                this.SearchPosition--;
                listener.TextOrSelectionChange();
            }
        }

        /// <summary>
        /// Ritorna al primo blocco di risultati ottenibili
        /// </summary>
        private void ResetSearchPosition()
        {
            this.SearchPosition = 0;
        }

        /// <summary>
        /// Aumento l'impotanza della parola quando viene scelta
        /// </summary>
        /// <param name="word">Parola da incrementare l'importanza</param>
        public async void UseWord(string word)
        {
            wordDB.Open();
            try
            {
                await wordDB.UseWord(word);
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Aggiunge la parola al dizionario automaticamente senza mostrare alcun messaggio
        /// </summary>
        private async void AddSelectedWordSilencly()
        {
            wordDB.Open();
            try
            {
                await wordDB.AddWord(lastWord);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Aggiunge la parola selezionata al dizionario
        /// </summary>
        public async void AddSelectedWord()
        {
            wordDB.Open();
            try
            {
                if (await wordDB.AddWord(lastWord)) {
                    Toast.MakeText(activity, Resource.String.tOkAddingWord, ToastLength.Short).Show();
                }
                else
                    Toast.MakeText(activity, Resource.String.tErrorAddingWord, ToastLength.Short).Show();
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        
        /// <summary>
        /// Rimuove la parola selezionata dal dizionario
        /// </summary>
        public async void RemoveSelectedWord()
        {
            try
            {
                wordDB.Open();
                if (await wordDB.DeleteWord(lastWord))
                    Toast.MakeText(activity, Resource.String.tOkRemovingWord, ToastLength.Short).Show();
                else
                    Toast.MakeText(activity, Resource.String.tErrorRemovingWord, ToastLength.Short).Show();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    /// <summary>
    /// Oggetto che gestisce il click ad una cella di predizione, annessa nel file DictionaryDB come seguito di PredictionsManager
    /// </summary>
    public class PredictionCellClickListener : Java.Lang.Object, IOnClickListener
    {
        LatoUtente parentActivity;
        PredictionManager parentPredManager;
        IPredicable bench;

        /// <summary>
        /// Nuovo oggetto di gestione del listener al click di una cella di predizione
        /// </summary>
        /// <param name="ctx">Contesto a cui agganciarsi</param>
        /// <param name="pm">PredictionManager associato</param>
        /// <param name="bench">Finestra in cui selzionare la predizione</param>
        public PredictionCellClickListener(LatoUtente ctx, PredictionManager pm, IPredicable bench) : base()
        {
            parentActivity = ctx;
            parentPredManager = pm;
            this.bench = bench;
        }

        /// <summary>
        /// Metodo chiamato quando c'è il click sulla cella di predizione
        /// </summary>
        /// <param name="c">View dell'elemnto sorgente</param>
        public void OnClick(View c)
        {
            if (parentActivity.GetSpeechText() != null && (parentActivity.GetSpeechText().State != DialogSpeechText.SpeakState.Stopped || SpeechUtils.IsReading) || (parentActivity.SpeechText != null && (parentActivity.SpeechText.State != DialogSpeechText.SpeakState.Stopped || SpeechUtils.IsReading)))
                return;
            // Prendo la parola
            string word = (c as CellaView).testo;
            if(word != "")
            {
                bench.WritePredictionWord(((CellaView)c).testo);
                this.parentPredManager.UseWord(word);
            }
            if(c.Parent is ScanView)
            {
                ((ScanView)c.Parent).selezionata = false;
                ((ScanView)c.Parent).setScanParameters(0);
                if(Scansione.scansioneAttiva.ingrandisciCella)
                {
                    ((ScanView)c.Parent).ScaleX = 1;
                    ((ScanView)c.Parent).ScaleY = 1;
                }
            }
        }
    }

    #region SheetBench
    /// <summary>
    /// Interfaccia per disaccoppiare la predizione da un generico foglio di testo
    /// </summary>
    public interface IPredicable
    {
        /// <summary>
        /// Evento legato al cambio di selezione nel testo
        /// </summary>
        event EventHandler<SheetBenchSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Scrive la parola in predizione al foglio di testo
        /// </summary>
        /// <param name="predictionText">Parola con la parte aggiuntiva da scrivere</param>
        void WritePredictionWord(string predictionText);

        /// <summary>
        /// Forza il cambio dell'evento durante la scrittura per avvisare il prediction manager
        /// </summary>
        void TextOrSelectionChange();
    }

    /// <summary>
    /// Eventi legati alla selezione cambiata nel testo con informazioni sulla parola corrente e lo stato di upper
    /// </summary>
    public class SheetBenchSelectionChangedEventArgs : EventArgs
    {
        string matchword;
        UpperCases uppercaseMode;

        /// <summary>
        /// Ritorna la parola da effettuare la scelta nella predizione
        /// </summary>
        public string MatchWord { get { return matchword; } }

        /// <summary>
        /// Ritorna lo stato di upper della parola
        /// </summary>
        public UpperCases UpperCaseMode { get { return uppercaseMode; } }

        /// <summary>
        /// Indica se è da salvare l'ultima parola utilizzata o no
        /// </summary>
        public bool SaveLastWord { get; set; } = false;

        /// <summary>
        /// Crea un nuovo evento di cambio selezione
        /// </summary>
        /// <param name="word">La parola da esaminare nella predizione</param>
        /// <param name="upperMode">Lo stato di upper della parola</param>
        public SheetBenchSelectionChangedEventArgs(string word, UpperCases upperMode)
        {
            matchword = word;
            uppercaseMode = upperMode;
        }
    }
    #endregion
}
