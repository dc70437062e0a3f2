using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Widget;
using Base;
using static Android.Widget.AdapterView;

namespace DraveBex
{
    /// <summary>
    /// Tipo di multimediale
    /// </summary>
    public enum MultimediaType
    {
        /// <summary>
        /// Multimediale non specificato
        /// </summary>
        NoMedia = 0,
        /// <summary>
        /// Multimediale di tipo audio
        /// </summary>
        Audio = 1,
        /// <summary>
        /// Multimediale di tipo video
        /// </summary>
        Video = 2,
        /// <summary>
        /// Multimediale di tipo flash o animazione
        /// </summary>
        Flash = 3,
        /// <summary>
        /// Multimediale di tipo immagine
        /// </summary>
        Image = 4,
        /// <summary>
        /// Multimediale di tipo testo semplice per dialogo
        /// </summary>
        DialogoStruct = 5
    }

    /// <summary>
    /// Modalità del lettore multimediale
    /// </summary>
    public enum MediaBenchMode
    {
        /// <summary>
        /// Nessun tipo di modalità, riproduzione ferma
        /// </summary>
        Nothing = 0,
        /// <summary>
        /// In modalità scelta multimediale, c'è la lista a scorrimento verticale per scegliere i multimediali
        /// </summary>
        Choosing = 1,
        /// <summary>
        /// In modalità riproduzione del multimediale scelto, c'è la finestra multimediale per riprodurre
        /// </summary>
        Playing = 2
    }
}
