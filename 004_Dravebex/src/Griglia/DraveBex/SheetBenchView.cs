using Android.Content;
//using Android.Support.V7.App;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Modalità del foglio di testo
    /// </summary>
    public enum SheetBenchMode
    {
        Editing = 0,
        Displaying = 1,
        Renaming = 2
    }

    /// <summary>
    /// Stati di freccie dei solori
    /// </summary>
    public enum Movement
    {
        None = 0,
        Up = 1,
        Down = 2
    }

    /// <summary>
    /// Stato di maiuscolo della parola in scrittura
    /// </summary>
    public enum UpperCases
    {
        ToUpper = 0,
        ToLower = 1,
        Undefined = 2
    }

    /// <summary>
    /// Interfaccia del foglio di testo per la gestione della lettura e della selezione
    /// </summary>
    public interface ISheetBenchView
    {
        /// <summary>
        /// Imposta la pausa della lettura
        /// </summary>
        void SetPausaLettura(bool pause);

        /// <summary>
        /// Imposta l'interruzione della lettura
        /// </summary>
        void SetInterrompiLettura(bool interrupt);

        /// <summary>
        /// Ritorna se la lettura è in pausa
        /// </summary>
        bool GetPausaLettura();

        /// <summary>
        /// Ritorna se la lettura è interrotta
        /// </summary>
        bool GetInterrompiLettura();

        /// <summary>
        /// Imposta la parola in lettura
        /// </summary>
        void SetLetturaAttuale(SpeechWord sw);

        /// <summary>
        /// Ritorna la parola in lettura
        /// </summary>
        SpeechWord GetLetturaAttuale();

        /// <summary>
        /// Seleziona il testo tra inizio e fine
        /// </summary>
        void Seleziona(int inizio, int fine);

        /// <summary>
        /// Seleziona l'ultimo elemento del testo
        /// </summary>
        void SelezionaUltimo();

        /// <summary>
        /// Ritorna il testo del foglio
        /// </summary>
        string GetText();
    }
}
