using System.Collections.Generic;
using Android.App;
using Android.Database;
using Android.Provider;
using Android.Widget;

namespace Base
{
    /// <summary>
    /// Stato globale dell'editor di griglie e percorsi dei dati dell'applicazione.
    /// </summary>
    public static class GrigliaUtils
    {
        #region Percorsi
        /// <summary>
        /// Cartella radice dei dati (Strutture, Scansioni, Appunti, config.xml).
        /// Il caricamento la reimposta nella cartella privata "Dialog" dell'applicazione.
        /// </summary>
        public static string pathBase = Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog";

        /// <summary>
        /// Cartella della struttura attuale (contiene Griglie e Stili).
        /// </summary>
        public static string pathStrutture = pathBase + "/Strutture";
        #endregion

        #region Editor
        /// <summary>Activity dell'editor di griglia attiva.</summary>
        public static IGrigliaActivity parent;

        /// <summary>Vista della griglia in modifica.</summary>
        public static GrigliaView grigliaViewAttuale;

        /// <summary>Stato attuale dell'editor.</summary>
        public static ModalitàCreaGriglia state = ModalitàCreaGriglia.Normale;

        /// <summary>Cella selezionata, cella temporanea da cui clonare i contenuti, cella copiata.</summary>
        public static CellaView cellaSelezionata, tmp, copiata;

        /// <summary>Celle selezionate in modalità selezione multipla.</summary>
        public static List<CellaView> celleSelezionate = new List<CellaView>();

        /// <summary>Zeri (celle vuote) selezionati per creare una nuova cella.</summary>
        public static List<CellaVuotaView> celleVuoteSelezionate = new List<CellaVuotaView>();

        /// <summary>Ultimo zero toccato durante il trascinamento.</summary>
        public static CellaVuotaView lastSelected;

        /// <summary>Il trascinamento seleziona (vero) o deseleziona (falso) gli zeri.</summary>
        public static bool seleziona = true;

        public static bool continueSelecting = false;

        /// <summary>Creazione automatica: due tocchi sugli zeri d'angolo creano la cella.</summary>
        public static bool cellaAutomatica = false;

        /// <summary>Punto in cui è iniziato il tocco sugli zeri.</summary>
        public static float downPointX, downPointY;

        /// <summary>Riga e colonna attuali per l'aggiunta di righe e colonne.</summary>
        public static int currX, currY;

        /// <summary>Frecce di ridimensionamento attorno alla cella selezionata.</summary>
        public static ImageView top, down, left, right;
        #endregion

        #region Appunti
        /// <summary>Celle copiate negli appunti.</summary>
        public static List<Appunto> celleCopiate = new List<Appunto>();

        /// <summary>Contenitori delle anteprime delle celle copiate.</summary>
        public static List<LinearLayout> celleCopiateLL = new List<LinearLayout>();

        /// <summary>Indice dell'appunto attuale.</summary>
        public static int copiataAttuale = -1;
        #endregion

        /// <summary>
        /// Ritorna il percorso su file dell'immagine scelta dalla galleria.
        /// </summary>
        public static string GetPathToImage(Activity activity, Android.Net.Uri uri)
        {
            if (uri == null)
                return null;
            if (uri.Scheme == "file")
                return uri.Path;

            string path = null;
            string[] projection = new[] { MediaStore.Images.Media.InterfaceConsts.Data };
            using (ICursor cursor = activity.ContentResolver.Query(uri, projection, null, null, null))
            {
                if (cursor != null)
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    if (cursor.MoveToFirst())
                        path = cursor.GetString(columnIndex);
                }
            }
            return path;
        }
    }
}
