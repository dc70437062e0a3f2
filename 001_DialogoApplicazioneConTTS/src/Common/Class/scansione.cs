/*
 * Runs switch-access scanning over a grid of ScanView cells, each holding a CellaView as child 0.
 * Cells are highlighted one at a time, by blocks, by rows or by blocks inside rows; they can be
 * spoken aloud and enlarged, and the chosen cell gets a PerformClick. The static helpers
 * Scansiona, Descansiona and Seleziona only set ScanView flags and scale, while the task classes
 * decide the timing. Timed tasks chain themselves from OnPostExecute, and the M tasks wait until
 * getCurrentSelection(key) moves or selects. All of them share the static scansioneAttiva, whose
 * task slots let each new task cancel the one before it.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Threading.Tasks;

namespace Base
{
    /// <summary>
    /// Holds the shared scan state, the static highlight helpers and one nested task class per
    /// scanning mode. The helpers change Android views, so they must run on the UI thread. For that
    /// reason the background loops post them through RunOnUiThread.
    /// </summary>
    public class Scansione
    {
        /// <summary>
        /// Milliseconds passed to Thread.Sleep once a selection has been made. It keeps the
        /// selected look on screen before the next step, and in DoubleTouchScanTask and the M tasks
        /// it also delays the click.
        /// </summary>
        public const int MINIMUM_SELECTION_TIME = 250;
        public static bool findingDevices = false;
        /// <summary>
        /// The one shared state for every task: the cell list scanViews, the row layout
        /// righeColonne, timing and option flags, and the slots attualmenteScansionata and
        /// attualmenteScansionataM. Each new task fills a slot, and its successor cancels that task
        /// before taking the slot over.
        /// </summary>
        public static ScanParameters scansioneAttiva = new ScanParameters();
        /// <summary>
        /// Key-binding record: the pressed Keycode, the device and name strings, the
        /// FunzioneSensore it triggers (Nothing, -1, until set) and a time that starts at -1.
        /// </summary>
        public class Sensore{
            public Keycode   tasto;
            public string dispositivo = "";
            public string nome = "";
            public FunzioneSensore funzione = FunzioneSensore.Nothing;
            public int    time = -1;
            public Sensore()
            {
            }
        }
        /// <summary>
        /// Fully highlights one cell: it sets the scan flag and a progress of 100, speaks the cell
        /// text, optionally enlarges the cell, and then calls the cell's own onClick. PerformClick
        /// is kept for the final selection. Callers run this on the UI thread, either from
        /// OnPreExecute or OnPostExecute or through RunOnUiThread.
        /// </summary>
        public static void Scansiona(ScanView sv, ISpeakActivity parent)
        {
            sv.scansioneAttivata = true;
            // 100 is the top of the 0 to 100 progress range that the timed tasks fill, so the
            // highlight is drawn complete at once; Descansiona sets it back to 0.
            sv.setScanParameters(100);
            CellaView svchild = (CellaView)sv.GetChildAt(0);
            // Speech is skipped for empty text. QueueMode.Flush drops whatever is still being
            // spoken, so the voice follows the current highlight instead of lagging behind.
            if (scansioneAttiva.leggiContenuto && svchild.testo != "")
            {
                // An empty parameter map for the TextToSpeech Speak overload.
                IDictionary<String, String> d = new Dictionary<String, String>();
                // Any exception from the speech engine is swallowed, so a speech failure never
                // stops the zoom or the onClick below.
                try
                {
                    parent.GetSpeechText().Speak(svchild.testo, QueueMode.Flush, d);
                }
                catch { }
            }

            // Enlargement: the start position is saved in InitialX/InitialY. Both scales then
            // become the ScanView size plus three times rapportoDimensioni, divided by the cell's
            // own size, so the cell grows by that margin. BringToFront keeps the enlarged cell
            // drawn above its neighbours.
            if (scansioneAttiva.ingrandisciCella) {
                sv.InitialX = sv.GetX();
                sv.InitialY = sv.GetY();
                sv.ScaleX = (sv.Width + DialogUtils.rapportoDimensioni * 3) / sv.GetChildAt(0).Width;
                sv.ScaleY = (sv.Height + DialogUtils.rapportoDimensioni * 3) / sv.GetChildAt(0).Height;
                sv.BringToFront();
            }
            svchild.onClick();

        }

        /// <summary>
        /// Variant of Scansiona used by SelezioneAPuntamentoTask. It does not set the progress
        /// value, because the pointer task raises it step by step itself. The zoom and onClick are
        /// posted with RunOnUiThread, so a caller off the UI thread can use it; the speech call
        /// still runs on the caller's thread.
        /// </summary>
        public static void ScansionaOculare(ScanView sv, ISpeakActivity parent)
        {
            sv.scansioneAttivata = true;
            CellaView scannered = (CellaView)sv.GetChildAt(0);
            if (scansioneAttiva.leggiContenuto && scannered.testo!="")
            {

                IDictionary<String, String> d = new Dictionary<String, String>();
                try
                {
                    parent.GetSpeechText().Speak(scannered.testo, QueueMode.Flush, d);
                }
                catch { }
            }
            parent.RunOnUiThread(() => {
                if (scansioneAttiva.ingrandisciCella)
                {
                    sv.InitialX = sv.GetX();
                    sv.InitialY = sv.GetY();
                    sv.ScaleX = (sv.Width + DialogUtils.rapportoDimensioni * 3) / sv.GetChildAt(0).Width;
                    sv.ScaleY = (sv.Height + DialogUtils.rapportoDimensioni * 3) / sv.GetChildAt(0).Height;
                    sv.BringToFront();
                }
                scannered.onClick();
            });
        }
        /// <summary>
        /// Removes every highlight from one cell: it clears the scan and selection flags, drops
        /// progress to 0 and resets the cell's MovieStart to -1. Scale goes back to 1 only when
        /// zoom is enabled. InitialX/InitialY are not applied back, since Scansiona changes the
        /// scale but never the position.
        /// </summary>
        public static void Descansiona(ScanView sv)
        {
            sv.scansioneAttivata = false;
            sv.selezionata = false;
            sv.setScanParameters(0);
            // The -1 write happens only when MovieStart holds some other value.
            if(((CellaView)sv.GetChildAt(0)).MovieStart != -1)
                ((CellaView)sv.GetChildAt(0)).MovieStart = -1;
            if (scansioneAttiva.ingrandisciCella) {
                sv.ScaleX = 1;
                sv.ScaleY = 1;
            }
            // Invalidate makes the ScanView redraw with the cleared flags. Without it the old
            // highlight would stay on screen until something else redraws it.
            sv.Invalidate();
        }
        /// <summary>
        /// Highlights a group. A single cell gets the full single-cell treatment (speech, zoom,
        /// onClick). Two or more cells only get the flags and progress 100, with no speech or zoom,
        /// and an empty list does nothing.
        /// </summary>
        public static void Scansiona(List<ScanView> svlist, ISpeakActivity parent)
        {
            if (svlist.Count == 1)
            {
                Scansiona(svlist[0],parent);
            }else
            foreach (ScanView sv in svlist)
            {
                sv.scansioneAttivata = true;
                sv.setScanParameters(100);
                sv.Invalidate();
            }   
        }
        /// <summary>
        /// Clears a group. Unlike the single-cell version, it resets scale to 1 whatever the zoom
        /// option is, and it leaves MovieStart untouched.
        /// </summary>
        public static void Descansiona(List<ScanView> svlist)
        {
            foreach (ScanView sv in svlist){
                sv.scansioneAttivata = false;
                sv.selezionata = false;
                sv.ScaleX = 1;
                sv.ScaleY = 1;
                sv.setScanParameters(0);
                sv.Invalidate();
            }
        }
        /// <summary>
        /// Marks one cell as chosen. This is the look the tasks show for MINIMUM_SELECTION_TIME
        /// before they click.
        /// </summary>
        public static void Seleziona(ScanView sv)
        {
            sv.selezionata = true;
            sv.Invalidate();
        }
        /// <summary>
        /// Group form of Seleziona, used when a whole block or row is chosen.
        /// </summary>
        public static void Seleziona(List<ScanView> svlist)
        {
            foreach (ScanView sv in svlist){
                sv.selezionata = true;
                sv.Invalidate();
            }
        }

        /// <summary>
        /// Stops every kind of scan and leaves no task registered. Cell highlights are cleared
        /// first, except for the Oculare type, whose cells are reset through the hovered-cell and
        /// selezioneOculare steps below. Then the hovered cell, both task slots and the pointer
        /// selection are reset and set to null, so the next scan starts from an empty state.
        /// </summary>
        public static void StopAllScanner() {
            if (scansioneAttiva.tipo != TipoScansione.Oculare)
            {
                Descansiona(scansioneAttiva.scanViews);
            }
            if (scansioneAttiva.attualmenteSelezionataHovered != null)
            {
                scansioneAttiva.attualmenteSelezionataHovered.setScanParameters(0);
                scansioneAttiva.attualmenteSelezionataHovered.scansioneAttivata = false;
                scansioneAttiva.attualmenteSelezionataHovered.selezionata = false;
                scansioneAttiva.attualmenteSelezionataHovered = null;
            }
            if (scansioneAttiva.attualmenteScansionata != null)
            {
                // Cancel(true) ends a running task's chain: Android's AsyncTask then runs
                // OnCancelled instead of OnPostExecute, so no successor task is started.
                scansioneAttiva.attualmenteScansionata.Cancel(true);
                scansioneAttiva.attualmenteScansionata = null;
            }
            if (scansioneAttiva.attualmenteScansionataM != null)
            {
                scansioneAttiva.attualmenteScansionataM.Cancel(true);
                scansioneAttiva.attualmenteScansionataM = null;
            }
            if (scansioneAttiva.selezioneOculare != null)
            {
                scansioneAttiva.selezioneOculare.StopScan();
                scansioneAttiva.selezioneOculare = null;
            }
        }

        /// <summary>
        /// Adds a Touch handler to every cell for the touch scan types. Each handler captures its
        /// own ScanView and CellaView, and all handlers share scansioneAttiva for the lockout flag
        /// and the active task.
        /// </summary>
        public static void attivaEventiTouch(ISpeakActivity parent)
        {
            foreach (ScanView sv in scansioneAttiva.scanViews)
            {
                CellaView cella = (CellaView)sv.GetChildAt(0);
                cella.Touch += (object sender, View.TouchEventArgs e) =>
                {
                    // While a lockout is running, every touch is ignored.
                    if (scansioneAttiva.touchDisabled)
                        return;
                    // Lockout rule: with blocks enabled, once this cell's clickCounter has reached
                    // numeroBlocchi, the next touch of any kind triggers a lockout. The touch
                    // tasks add one to the counter for each consecutive selection of the same
                    // cell. The lockout clears the cell's highlight, shows a toast and blocks
                    // touches. Example: with numeroBlocchi 3, three selections of one cell in a
                    // row followed by a fourth touch cause a lockout.
                    if (scansioneAttiva.blocchiAttivati && scansioneAttiva.numeroBlocchi > 0 && cella.clickCounter >= scansioneAttiva.numeroBlocchi)
                    {
                        sv.scansioneAttivata = false;
                        sv.selezionata = false;
                        if (scansioneAttiva.ingrandisciCella)
                        {
                            sv.ScaleX = 1;
                            sv.ScaleY = 1;
                        }
                        sv.Invalidate();
                        Toast.MakeText(parent, Resource.String.tMsgTouchDisabled, ToastLength.Short).Show();
                        scansioneAttiva.touchDisabled = true;
                        // The unlock runs on a plain thread that sleeps 5000 ms and then clears
                        // the flag and this cell's counter, so the UI thread is not held during
                        // the lockout.
                        new Thread(() => {
                            Thread.Sleep(5000);
                            scansioneAttiva.touchDisabled = false;
                            cella.clickCounter = 0;
                        }).Start();
                        return;
                    }
                    // A new selection starts only on Down, and only when no speech is playing,
                    // unless the cell reports haPausaLettura. Other actions fall through to the
                    // release handling below.
                    if (e.Event.Action == MotionEventActions.Down)
                    {
                        // Console output of the two speech states that the condition below checks.
                        Console.WriteLine("SpeechUtils is reading? " + SpeechUtils.IsReading.ToString() + " DialogSpeechText state= " + parent.GetSpeechText().State);
                        if ((!SpeechUtils.IsReading && parent.GetSpeechText().State == DialogSpeechText.SpeakState.NotSpeaking) || cella.haPausaLettura())
                        {
                            // Single touch: the previous preselection is stopped, which clears its
                            // highlight and empties the task slot, and a new hold-to-select task
                            // starts for this cell. ExecuteOnExecutor with the thread pool lets it
                            // run alongside other AsyncTasks instead of waiting in the default
                            // serial queue.
                            if (scansioneAttiva.tipo == TipoScansione.SingleTouch)
                            {
                                cella.onClick();
                                if (scansioneAttiva.attualmenteScansionata is SigleTouchScanTask)
                                    ((SigleTouchScanTask)scansioneAttiva.attualmenteScansionata).StopPreselection();
                                new SigleTouchScanTask(parent, cella.ID).ExecuteOnExecutor(AsyncTask.ThreadPoolExecutor);
                            }
                            else
                            {
                                // Double touch: a second Down on the cell already registered
                                // confirms it through getCurrentSelection. A Down on any other
                                // cell cancels the registered task, and DoubleTouchScanTask clears
                                // its highlight in OnCancelled. The new DoubleTouchScanTask is not
                                // executed here; its constructor highlights the cell and stores
                                // itself in the task slot.
                                if (scansioneAttiva.attualmenteScansionata != null)
                                {
                                    if (scansioneAttiva.attualmenteScansionata is DoubleTouchScanTask
                                        && sv == ((DoubleTouchScanTask)scansioneAttiva.attualmenteScansionata).ActuallyScanViewScannered)
                                    {
                                        scansioneAttiva.attualmenteScansionata.getCurrentSelection();
                                    }
                                    else
                                    {
                                        scansioneAttiva.attualmenteScansionata.Cancel(true);
                                        new DoubleTouchScanTask(parent, sv);
                                    }
                                }
                                else
                                    new DoubleTouchScanTask(parent, sv);
                            }
                        }
                    }
                    // Release handling for single touch: Cancel or Outside abort the hold without
                    // selecting. HoverExit and Up end the hold through getCurrentSelection, which
                    // stops the background loop, so OnPostExecute clicks only if the hold lasted
                    // long enough. Up also clears the cell's highlight right away.
                    if (scansioneAttiva.tipo == TipoScansione.SingleTouch)
                    {
                        if (e.Event.Action == MotionEventActions.Cancel || e.Event.Action == MotionEventActions.Outside)
                        {
                            if (scansioneAttiva.attualmenteScansionata is SigleTouchScanTask)
                                ((SigleTouchScanTask)scansioneAttiva.attualmenteScansionata).StopPreselection();
                        }
                        if (e.Event.Action == MotionEventActions.HoverExit)
                        {
                            if (scansioneAttiva.attualmenteScansionata is SigleTouchScanTask)
                                ((SigleTouchScanTask)scansioneAttiva.attualmenteScansionata).getCurrentSelection();
                        }
                        if (e.Event.Action == MotionEventActions.Up)
                        {
                            if (scansioneAttiva.attualmenteScansionata is SigleTouchScanTask)
                            {
                                ScanView selezionata = ((SigleTouchScanTask)scansioneAttiva.attualmenteScansionata).getCurrentSelection();
                                Descansiona(selezionata);
                            }
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Maps a move from cell idAttuale to the index of the target cell; direction uses the
        /// FunzioneSensore codes 1 up, 2 next, 3 down and 4 back. Vertical moves keep two histories
        /// in scansioneAttiva: storicoIdColonneSU holds cells left by moving up, and
        /// storicoIdColonneGIU holds cells left by moving down. Reversing a vertical move therefore
        /// returns to the exact cell it came from. Any horizontal move clears both histories.
        /// </summary>
        public static int GetIdScanview(int idAttuale, int direction)
        {
            ScanView riferimento = scansioneAttiva.scanViews[idAttuale];
            CellaView cella = (CellaView)riferimento.GetChildAt(0);
            int rigaAttuale = 0;
            // The current row is the last row of righeColonne whose list holds this cell. A cell
            // found in no row counts as row 0.
            for (int i = 0; i < scansioneAttiva.righeColonne.Count; i++)
                if (scansioneAttiva.righeColonne[i].Contains(cella))
                    rigaAttuale = i;
            // There is no vertical wrap: up from the first row or down from the last row returns
            // the same index.
            if ((rigaAttuale == 0 && direction == 1) || (rigaAttuale == scansioneAttiva.righeColonne.Count - 1 && direction == 3))
                return idAttuale;

            switch (direction)
            {
                case 1:
                    // Undoing a down move: the cell left by the last down move is popped and
                    // returned. The current cell is pushed onto the up history, so a following
                    // down move comes back here.
                    if (scansioneAttiva.storicoIdColonneGIU.Count > 0)
                    {
                        int precedente = scansioneAttiva.storicoIdColonneGIU[scansioneAttiva.storicoIdColonneGIU.Count - 1];
                        scansioneAttiva.storicoIdColonneGIU.RemoveAt(scansioneAttiva.storicoIdColonneGIU.Count - 1);
                        scansioneAttiva.storicoIdColonneSU.Add(idAttuale);
                        return precedente;
                    }
                    // After earlier up moves, alignment is measured from the narrowest cell
                    // already passed on this vertical path rather than from the current cell. A
                    // path through a wide cell therefore keeps to the narrowest column seen on the
                    // way.
                    if (scansioneAttiva.storicoIdColonneSU.Count > 0)
                    {
                        riferimento = PiuStretta(scansioneAttiva.storicoIdColonneSU);
                        cella = (CellaView)riferimento.GetChildAt(0);
                    }
                    if (rigaAttuale - 1 < 0)
                        rigaAttuale = scansioneAttiva.righeColonne.Count;
                    // The candidate is the cell that CellaPiuVicina picks in the row above. It is
                    // accepted if its Primo.Y is less than the reference cell's Ultimo.Y and the
                    // two horizontal spans overlap.
                    CellaView sopra = CellaPiuVicina(rigaAttuale - 1, riferimento);
                    if (sopra.Primo.Y < cella.Ultimo.Y && Sovrapposte(sopra, cella))
                    {
                        // If the candidate is not listed in that row, the current index is
                        // returned unchanged.
                        if (RigaContiene(rigaAttuale - 1, sopra.ID))
                        {
                            scansioneAttiva.storicoIdColonneSU.Add(idAttuale);
                            return sopra.ID;
                        }
                        return idAttuale;
                    }
                    // Otherwise rows further up are tried one at a time, down to row 0, with all
                    // three tests applied together. If none passes, the index is unchanged.
                    while (rigaAttuale - 1 > 0)
                    {
                        rigaAttuale--;
                        sopra = CellaPiuVicina(rigaAttuale - 1, riferimento);
                        if (sopra.Primo.Y < cella.Ultimo.Y && Sovrapposte(sopra, cella) && RigaContiene(rigaAttuale - 1, sopra.ID))
                        {
                            scansioneAttiva.storicoIdColonneSU.Add(idAttuale);
                            return sopra.ID;
                        }
                    }
                    return idAttuale;
                // Next is a horizontal move, so both vertical histories are discarded. The step is
                // 1, or numeroBlocchi when blocks are enabled and no block is being scanned
                // inside. Example: numeroBlocchi 4 and idAttuale 8 give 12. No upper bound is
                // applied here; the M task constructors wrap an index past the end back to 0.
                case 2:
                    scansioneAttiva.storicoIdColonneSU = new List<int>();
                    scansioneAttiva.storicoIdColonneGIU = new List<int>();
                    if (scansioneAttiva.scansionandoInternoBloccoM)
                        return idAttuale + 1;
                    if (!scansioneAttiva.blocchiAttivati)
                        return idAttuale + 1;
                    return idAttuale + scansioneAttiva.numeroBlocchi;
                case 3:
                    // Mirror of the up case. An entry in the up history is popped first; otherwise
                    // the narrowest cell in the down history becomes the reference and the rows
                    // below are searched.
                    if (scansioneAttiva.storicoIdColonneSU.Count > 0)
                    {
                        int precedente = scansioneAttiva.storicoIdColonneSU[scansioneAttiva.storicoIdColonneSU.Count - 1];
                        scansioneAttiva.storicoIdColonneSU.RemoveAt(scansioneAttiva.storicoIdColonneSU.Count - 1);
                        scansioneAttiva.storicoIdColonneGIU.Add(idAttuale);
                        return precedente;
                    }
                    if (scansioneAttiva.storicoIdColonneGIU.Count > 0)
                    {
                        riferimento = PiuStretta(scansioneAttiva.storicoIdColonneGIU);
                        cella = (CellaView)riferimento.GetChildAt(0);
                    }
                    if (rigaAttuale + 1 == scansioneAttiva.righeColonne.Count)
                        rigaAttuale = -1;
                    CellaView sotto = CellaPiuVicina(rigaAttuale + 1, riferimento);
                    // The candidate is accepted if its Primo.Y is greater than the reference's
                    // Ultimo.Y and the two spans overlap.
                    if (sotto.Primo.Y > cella.Ultimo.Y && Sovrapposte(sotto, cella))
                    {
                        if (RigaContiene(rigaAttuale + 1, sotto.ID))
                        {
                            scansioneAttiva.storicoIdColonneGIU.Add(idAttuale);
                            return sotto.ID;
                        }
                        return idAttuale;
                    }
                    // Rows further down are tried up to the last one. If none passes, the index is
                    // unchanged.
                    while (rigaAttuale < scansioneAttiva.righeColonne.Count - 2)
                    {
                        rigaAttuale++;
                        sotto = CellaPiuVicina(rigaAttuale + 1, riferimento);
                        if (sotto.Primo.Y > cella.Ultimo.Y && Sovrapposte(sotto, cella) && RigaContiene(rigaAttuale + 1, sotto.ID))
                        {
                            scansioneAttiva.storicoIdColonneGIU.Add(idAttuale);
                            return sotto.ID;
                        }
                    }
                    return idAttuale;
                // Back clears both histories. Inside a block it steps by 1, which from index 0
                // gives -1; the M task constructors read -1 as the last cell. Otherwise it steps
                // by 1, or by numeroBlocchi when blocks are enabled, clamped at 0. Example:
                // numeroBlocchi 4 and idAttuale 2 give 0, and idAttuale 9 gives 5.
                case 4:
                    scansioneAttiva.storicoIdColonneGIU = new List<int>();
                    scansioneAttiva.storicoIdColonneSU = new List<int>();
                    if (scansioneAttiva.scansionandoInternoBloccoM)
                        return idAttuale - 1;
                    if (idAttuale == 0)
                        return 0;
                    if (!scansioneAttiva.blocchiAttivati)
                        return idAttuale - 1;
                    if (idAttuale - scansioneAttiva.numeroBlocchi >= 0)
                        return idAttuale - scansioneAttiva.numeroBlocchi;
                    return 0;
            }
            // Only reached for a direction outside 1 to 4.
            return idAttuale;
        }

        /// <summary>
        /// Returns the ScanView with the smallest Width among the indices in storico. On a tie the
        /// earliest entry wins. Callers only use it when the list is not empty.
        /// </summary>
        private static ScanView PiuStretta(List<int> storico)
        {
            int indice = 0;
            for (int i = 0; i < storico.Count; i++)
                if (scansioneAttiva.scanViews[storico[i]].Width < scansioneAttiva.scanViews[storico[indice]].Width)
                    indice = i;
            return scansioneAttiva.scanViews[storico[indice]];
        }

        /// <summary>
        /// Builds the row's ScanViews by indexing scanViews with each CellaView ID. It keeps the
        /// one whose offset from riferimento, computed below, is smallest, and the first of equal
        /// offsets wins. The row must not be empty, since riga[0] is read first.
        /// </summary>
        private static CellaView CellaPiuVicina(int indiceRiga, ScanView riferimento)
        {
            List<ScanView> riga = new List<ScanView>();
            foreach (CellaView cv in scansioneAttiva.righeColonne[indiceRiga])
                riga.Add(scansioneAttiva.scanViews[cv.ID]);
            ScanView vicina = riga[0];
            foreach (ScanView candidata in riga)
            {
                if (Math.Abs(candidata.GetX() + candidata.Width / 2 - (riferimento.GetX() + candidata.Width / 2))
                    < Math.Abs(vicina.GetX() + vicina.Width / 2 - (riferimento.GetX() + candidata.Width / 2)))
                    vicina = candidata;
            }
            return (CellaView)vicina.GetChildAt(0);
        }

        /// <summary>
        /// True when the candidate's horizontal span [Primo.X, Ultimo.X] touches the current cell's
        /// span: its left end lies inside it, its right end lies inside it, or it covers it
        /// entirely. Example with the current cell at 100 to 200: a candidate at 150 to 300 passes
        /// on the left end, 50 to 250 passes on full cover, and 210 to 300 fails.
        /// </summary>
        private static bool Sovrapposte(CellaView candidata, CellaView attuale)
        {
            if (!(candidata.Primo.X < attuale.Primo.X || candidata.Primo.X > attuale.Ultimo.X))
                return true;
            if (!(candidata.Ultimo.X < attuale.Primo.X || candidata.Ultimo.X > attuale.Ultimo.X))
                return true;
            return candidata.Primo.X <= attuale.Primo.X && !(candidata.Ultimo.X < attuale.Ultimo.X);
        }

        /// <summary>
        /// Linear search of one row for a cell ID.
        /// </summary>
        private static bool RigaContiene(int indiceRiga, int idCella)
        {
            foreach (CellaView cv in scansioneAttiva.righeColonne[indiceRiga])
                if (cv.ID == idCella)
                    return true;
            return false;
        }

        /// <summary>
        /// Base of the timed and touch tasks, which are stored in attualmenteScansionata.
        /// getCurrentSelection stands for the user's switch press and returns the ScanView acted
        /// on; several subclasses return null instead.
        /// </summary>
        public abstract class ScansioneTask : AsyncTask<int, int, int>{
            public abstract ScanView getCurrentSelection();
        }

        /// <summary>
        /// Base of the step-by-step tasks, which are stored in attualmenteScansionataM. They
        /// highlight in their constructor and are normally executed by
        /// getCurrentSelection(direction). Its FunzioneSensore code chooses between selecting (0)
        /// and moving (1 to 4). exit only clears the scanning flag.
        /// </summary>
        public abstract class ScansioneTaskM : AsyncTask<int, int, int>
        {
            public abstract ScanView getCurrentSelection(int direction);
            public abstract void exit();
        }

        /// <summary>
        /// Hold-to-select task: the touched cell stays highlighted while the finger is down, and
        /// once timescanMs has passed it is marked selected. When the touch ends, OnPostExecute
        /// clicks it only if it got that far.
        /// </summary>
        public class SigleTouchScanTask : ScansioneTask
        {
            public int id = 0;
            private ScanView sv;
            Context context;
            ISpeakActivity parent;
            /// <summary>
            /// scanning keeps the background loop alive until getCurrentSelection or
            /// StopPreselection clears it. selected records whether the hold time was reached.
            /// </summary>
            bool scanning = true;
            bool selected = false;
            public SigleTouchScanTask(ISpeakActivity par, int IdScanView)
                : base()
            {
                context = par;
                parent = par;
                id = IdScanView;
            }
            public override ScanView getCurrentSelection()
            {
                scanning = false;
                return sv;
            }
            /// <summary>
            /// Aborts without selecting: clears the highlight, cancels the task so that
            /// OnPostExecute does not run, and frees the task slot.
            /// </summary>
            public void StopPreselection()
            {
                scanning = false;
                selected = false;
                Descansiona(sv);
                Cancel(true);
                scansioneAttiva.attualmenteScansionata = null;
            }
            /// <summary>
            /// Runs on the UI thread before the background loop. It cancels any other registered
            /// task and takes the cell by index; an index past the end falls back to 0. An empty
            /// list leaves sv null, so the task cancels itself. Otherwise it highlights the cell
            /// and registers itself.
            /// </summary>
            protected override void OnPreExecute()
            {
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                if (id < scansioneAttiva.scanViews.Count)
                    sv = scansioneAttiva.scanViews[id];
                else
                {
                    if (scansioneAttiva.scanViews.Count > 0)
                    {
                        id = 0;
                        sv = scansioneAttiva.scanViews[id];
                    }
                }
                if (sv == null)
                {
                    Cancel(true);
                }
                else
                {
                    Scansiona(sv,parent);
                    scansioneAttiva.attualmenteScansionata = this;
                    // A hold time of 0 selects at once; the loop then only waits for the release.
                    if (scansioneAttiva.timescanMs == 0)
                    {
                        Seleziona(sv);
                        selected = true;
                    }
                }
            }
            protected override void OnProgressUpdate(params int[] o)
            {
                
            }
            /// <summary>
            /// Counts the hold in twenty sleeps of timescanMs/20 ms each. Example: timescanMs 1000
            /// gives 50 ms steps and a selection after 20 of them. After the selection it polls
            /// every 100 ms until the release clears scanning.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                int temp = 0;
                while (scanning) {
                    if (selected == false)
                    {
                        if (temp < scansioneAttiva.timescanMs)
                        {
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs / 20);
                                temp = temp + (scansioneAttiva.timescanMs / 20);
                            }catch { }
                        }else {
                            selected = true;
                            // The selected look is posted to the UI thread because this loop runs
                            // on a background thread.
                            parent.RunOnUiThread(() => {
                                Seleziona(sv);
                            });
                            
                        }
                    }
                    else {
                        try{Thread.Sleep(100);}catch { }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// Runs on the UI thread after the release. A selected cell is clicked, and a cell that
            /// reports haSalta first empties the task slot. Whatever the outcome, the highlight and
            /// zoom are then removed.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (selected)
                {
                    CellaView cv = (CellaView)sv.GetChildAt(0);
                    if (cv.haSalta())
                        scansioneAttiva.attualmenteScansionata = null;
                    cv.PerformClick();

                    // Block counter for the touch lockout: the selected cell's count goes up by
                    // one and every other cell's count returns to 0. Only consecutive selections
                    // of the same cell add up.
                    if (scansioneAttiva.blocchiAttivati)
                    {
                        cv.clickCounter++;
                        foreach (ScanView s in scansioneAttiva.scanViews)
                        {
                            CellaView c = (CellaView)s.GetChildAt(0);
                            if (c.ID != cv.ID)
                                c.clickCounter = 0;
                        }
                    }
                }
                sv.scansioneAttivata = false;
                sv.selezionata = false;
                /* VERSIONE SENZA ANIMAZIONE */
                if (scansioneAttiva.ingrandisciCella)
                {
                    sv.ScaleX = 1;
                    sv.ScaleY = 1;
                }
                sv.Invalidate();
            }
        }

        /// <summary>
        /// Two-touch selection: the constructor highlights the cell and registers the task without
        /// executing it. A second touch on the same cell calls getCurrentSelection, which runs the
        /// task so that it clicks after MINIMUM_SELECTION_TIME.
        /// </summary>
        public class DoubleTouchScanTask : ScansioneTask
        {
            private ScanView sv;
            Context context;
            ISpeakActivity parent;
            public bool scanning;
            /// <summary>
            /// Lets the touch handler check whether a second touch hits the registered cell.
            /// </summary>
            public ScanView ActuallyScanViewScannered { get { return sv; } }
            public DoubleTouchScanTask(ISpeakActivity par, ScanView scanView)
                : base()
            {
                context = par;
                parent = par;
                sv = scanView;
                Scansiona(sv,parent);
                scansioneAttiva.attualmenteScansionata = this;
            }
            /// <summary>
            /// Runs when a touch on another cell cancels this task, and removes this cell's
            /// highlight.
            /// </summary>
            protected override void OnCancelled()
            {
                Descansiona(sv);
                base.OnCancelled();
            }
            /// <summary>
            /// Confirms the cell: shows the selected look, stops scanning and starts the task.
            /// Executing the same AsyncTask twice throws, and the catch turns later confirmations
            /// into no-ops while the click is pending.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                Seleziona(sv);
                scanning = false;

                try
                {
                    this.Execute();
                }catch { }

                return sv;
            }
            /// <summary>
            /// Empties the task slot as soon as the confirmed task starts. A touch during the pause
            /// then registers a fresh task instead of confirming this one again.
            /// </summary>
            protected override void OnPreExecute()
            {
                scansioneAttiva.attualmenteScansionata = null;
            }
            /// <summary>
            /// Only delays, so the selected look is visible before the click.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {

                try
                {
                    Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                }
                catch { }
                return 0;
            }
            /// <summary>
            /// scanning is only ever assigned false in this class, so the click condition holds
            /// whenever the task gets here. The block counter for the touch lockout is updated as
            /// in SigleTouchScanTask, and the highlight is always cleared last.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    CellaView cv = (CellaView)sv.GetChildAt(0);
                    if (cv.haSalta())
                        scansioneAttiva.attualmenteScansionata = null;
                    cv.PerformClick();

                    if (scansioneAttiva.blocchiAttivati)
                    {
                        cv.clickCounter++;
                        foreach (ScanView s in scansioneAttiva.scanViews)
                        {
                            CellaView c = (CellaView)s.GetChildAt(0);
                            if (c.ID != cv.ID)
                                c.clickCounter = 0;
                        }
                    }
                }
                Descansiona(sv);
            }
        }

        /// <summary>
        /// Automatic linear scan: each task highlights one cell for timescanMs and, if no selection
        /// came in, starts a new task for the next index. OnPreExecute wraps the index from the
        /// last cell to 0. A selection clicks the cell and restarts from cell 0, unless the cell
        /// reports haSalta, which ends the chain.
        /// </summary>
        public class ScansioneSequenzialeTask : ScansioneTask
        {
            public int id = 0;
            private int progress = 0;
            private ScanView sv;
            Context context;
            ISpeakActivity parent;
            bool scanning = true;
            public ScansioneSequenzialeTask(ISpeakActivity par, int IdScanView = 0, int max = 0)
                : base()
            {
                context = par;
                parent = par;
                id = IdScanView;
                progress = 0;
            }
            /// <summary>
            /// Marks the cell selected and stops the progress. The background loop notices the
            /// change at its next check of scanning.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                Seleziona(sv);
                scanning = false;
                return sv;
            }
            /// <summary>
            /// Cancels the previously registered task before taking over the slot, so only one
            /// chain advances at a time.
            /// </summary>
            protected override void OnPreExecute()
            {
                if(scansioneAttiva.attualmenteScansionata!=null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                if (id < scansioneAttiva.scanViews.Count)
                    sv = scansioneAttiva.scanViews[id];
                else{
                    id = 0;
                    sv = scansioneAttiva.scanViews[id];
                }
                // A null entry in scanViews is skipped by starting a task for the next index and
                // cancelling this one.
                if (sv == null)
                {
                    new ScansioneSequenzialeTask(parent, id + 1, 0).Execute();
                    Cancel(true);
                }
                else
                {
                    Scansiona(sv,parent);
                    scansioneAttiva.attualmenteScansionata = this;
                }

            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// With effettoAttesa the progress fill takes 100 steps of timescanMs/100 ms each;
            /// timescanMs 2000 gives 20 ms steps and 2 s in total. Without it, the cell is drawn
            /// full once and held for timescanMs. Once a selection arrives, the cell is shown
            /// selected and held for MINIMUM_SELECTION_TIME instead.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (scansioneAttiva.effettoAttesa)
                {
                    while (progress < 100)
                    {
                        if (scanning)
                        {
                            progress++;
                            parent.RunOnUiThread(() => {
                                sv.setScanParameters(progress);
                                sv.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs / 100);
                            }
                            catch { }
                        }else
                        {
                            // Setting progress to 100 ends the loop after this one pause.
                            progress = 100;
                            parent.RunOnUiThread(() => {
                                sv.selezionata = true;
                                sv.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                            }catch { }
                        }
                    }
                    progress = 0;
                }
                else
                {
                    // In this branch scanning is checked only once, before the sleep. A selection
                    // made during the sleep is acted on in OnPostExecute, without the selected
                    // pause.
                    progress = 100;
                    if (scanning)
                    {
                        parent.RunOnUiThread(() => {
                            sv.setScanParameters(progress);
                            sv.Invalidate();
                        });
                        try
                        {
                            Thread.Sleep(scansioneAttiva.timescanMs);
                        }
                        catch { }
                    }
                    else
                    {
                        parent.RunOnUiThread(() => {
                            sv.selezionata = true;
                            sv.Invalidate();
                        });
                        try
                        {
                            Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                        }
                        catch { }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// Clears the highlight first, then either clicks the selected cell or moves to the
            /// next index. Every successor is a new AsyncTask, because one instance cannot be
            /// executed twice.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                Descansiona(sv);
                if (!scanning)
                {
                    CellaView cv = (CellaView)sv.GetChildAt(0);
                    cv.PerformClick();
                    if (!cv.haSalta())
                        new ScansioneSequenzialeTask(parent, 0, 0).Execute();
                    else
                        scansioneAttiva.attualmenteScansionata = null;
                }else
                    new ScansioneSequenzialeTask(parent, id + 1, 0).Execute();
            }
        }

        /// <summary>
        /// First level of the block scan: highlights up to numeroBlocchi consecutive cells together
        /// for timescanMs, then moves to the next block. The first selection picks the block and
        /// hands over to EffettoScanSequenzialeABlocchiTask, which scans its cells.
        /// </summary>
        public class ScansioneSequenzialeABlocchiTask : ScansioneTask
        {
            public int id = 0;
            private int progress = 0;
            private ScanView svattuale;
            private int max;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool blocco = true;
            bool scanning = true;
            public ScansioneSequenzialeABlocchiTask(ISpeakActivity par, int IdScanView = 0)
            {
                context = par;
                parent = par;
                id = IdScanView;
                progress = 0;
            }
            /// <summary>
            /// The first call (blocco true) shows the block selected and makes its first cell
            /// current. It then calls RunInBackground directly on the caller's thread, which starts
            /// the cell scan and cancels this task, so its OnPostExecute does not run. Later calls
            /// select the current cell. The result is always null.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                if (!blocco)
                {
                    Seleziona(svattuale);
                    scanning = false;
                }
                else
                {
                    Seleziona(svlist);
                    svattuale = svlist[0];
                    scanning = true;
                    blocco = false;
                    RunInBackground();
                }
                return null;
            }
            /// <summary>
            /// The block is shortened at the end of the list. Example: with 10 cells, numeroBlocchi
            /// 4 and id 8, max becomes 2 (cells 8 and 9). The next task then gets id 10, which
            /// wraps to 0 here.
            /// </summary>
            protected override void OnPreExecute()
            {
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                max = scansioneAttiva.numeroBlocchi;
                if(id>=scansioneAttiva.scanViews.Count)
                    id = 0;
                while(id+max>scansioneAttiva.scanViews.Count)
                    max--;
                for (int i = 0; i < max; i++)
                {
                    svlist.Add(scansioneAttiva.scanViews[id + i]);
                    svlist[i].scansioneAttivata = true;
                }
                // A one-cell block gets the full single-cell highlight (speech, zoom, onClick).
                // Larger blocks are drawn by the background loop.
                if (svlist.Count == 1)
                    Scansiona(svlist[0],parent);

                scansioneAttiva.attualmenteScansionata = this;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// At block level the loop body runs once, because progress is set to 100 at its start;
            /// it draws every cell of the block full and holds for timescanMs. With blocco false,
            /// it starts the cell scan over this block (start id, end id+max) and cancels itself.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (blocco)
                {
                    while (progress < 100)
                    {
                        progress = 100;
                        if (scanning)
                        {
                            foreach (var sv in svlist)
                            {
                                parent.RunOnUiThread(() => {
                                    sv.setScanParameters(progress);
                                    sv.Invalidate();
                                });
                            }
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    new EffettoScanSequenzialeABlocchiTask(parent, id, id+max, svlist, true).Execute();
                    Cancel(true);
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// Runs only when the task was not cancelled. It clears the block and, while still at
            /// block level, starts the next block at id+max.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                Descansiona(svlist);
                if (blocco)
                {
                    new ScansioneSequenzialeABlocchiTask(parent, id + max).Execute();
                }
            }
        }
        /// <summary>
        /// Second level of the block scan, which steps through the cells of one block. id is the
        /// absolute index of the current cell and max the index just past the block.
        /// selectionOfBlock is true only for the first task, which first shows the whole block
        /// selected.
        /// </summary>
        public class EffettoScanSequenzialeABlocchiTask : ScansioneTask
        {
            public int id = 0;
            private int progress = 0;
            private ScanView svattuale;
            private int max;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            bool selectionOfBlock = true;
            bool unique = false;
            public bool scanning = true;
            public EffettoScanSequenzialeABlocchiTask(ISpeakActivity par, int IdScanView, int max, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = IdScanView;
                progress = 0;
                this.svlist = svlist;
                this.max = max;
                this.selectionOfBlock = selOfBlock;
            }
            public override ScanView getCurrentSelection()
            {
                Seleziona(svattuale);
                scanning = false;
                return svattuale;
            }
            /// <summary>
            /// The first task keeps the block shown as selected here; the switch to the first cell
            /// happens in the background after MINIMUM_SELECTION_TIME. A one-cell block sets
            /// unique, which skips the timed scan so OnPostExecute clicks the cell directly.
            /// </summary>
            protected override void OnPreExecute()
            {
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                svattuale = scansioneAttiva.scanViews[id];
                scansioneAttiva.scansionandoInternoBlocco = true;
                scansioneAttiva.attualmenteScansionata = this;
                if (!selectionOfBlock)
                    Scansiona(svattuale,parent);//In uscita la prima di loop
                else
                    Seleziona(svlist);
                if (svlist.Count == 1)
                    unique = true;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            protected override int RunInBackground(params int[] o)
            {
                if (selectionOfBlock)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                    parent.RunOnUiThread(() => {
                        Descansiona(svlist);
                        Scansiona(svattuale,parent);
                    });
                }
                // A one-cell block runs no timing at all. Otherwise the fill or single hold works
                // as in ScansioneSequenzialeTask, but the branch without effettoAttesa redraws
                // through the full Scansiona, with speech and zoom.
                if (!unique)
                {
                    if (scansioneAttiva.effettoAttesa)
                    {
                        while (progress < 100)
                        {
                            if (scanning)
                            {
                                progress++;
                                parent.RunOnUiThread(() => {
                                    svattuale.setScanParameters(progress);
                                    svattuale.Invalidate();
                                });
                                try
                                {
                                    Thread.Sleep(scansioneAttiva.timescanMs / 100);
                                }
                                catch { }
                            }
                            else
                            {
                                progress = 100;
                                parent.RunOnUiThread(() => {
                                    Seleziona(svattuale);
                                });
                                try
                                {
                                    Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                                }
                                catch { }
                            }
                        }
                        progress = 0;
                    }
                    else
                    {
                        progress = 100;
                        if (scanning)
                        {
                            parent.RunOnUiThread(() => {
                                Scansiona(svattuale,parent);
                            });
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                        else
                        {
                            parent.RunOnUiThread(() => {
                                Seleziona(svattuale);
                            });
                            try
                            {
                                Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                            }
                            catch { }
                        }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// After a selection, or for a one-cell block, the cell is clicked and block scanning
            /// restarts from 0 unless the cell reports haSalta. Otherwise the last cell of the
            /// block (id &gt;= max-1) returns to block scanning at the following index, and any
            /// other cell passes on to id+1. Example: for the block 4 to 7 (max 8), at id 7 the
            /// next block starts at 8.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                Descansiona(svattuale);
                scansioneAttiva.scansionandoInternoBlocco = false;

                if (!scanning || unique)
                {
                    CellaView cv = (CellaView)svattuale.GetChildAt(0);
                    cv.PerformClick();
                    if (!cv.haSalta())
                        new ScansioneSequenzialeABlocchiTask(parent, 0).Execute();
                    else
                        scansioneAttiva.attualmenteScansionata = null;
                }else
                    if (id >= max - 1)
                        new ScansioneSequenzialeABlocchiTask(parent, id + 1).Execute();
                    else
                        new EffettoScanSequenzialeABlocchiTask(parent, id + 1, max, svlist, false).Execute();
            }
        }
        /// <summary>
        /// First level of the row scan. righeColonne lists the cells row by row and scanViews
        /// stores them in the same order, so a row's first index is the sum of the sizes of the
        /// rows before it. Each task highlights one row for timescanMs and moves on to the next
        /// row. The first selection starts EffettoScanRigheColonneTask on the cells of that row.
        /// </summary>
        public class ScansioneRigheColonneTask : ScansioneTask
        {
            public int id;
            private int progress = 0;
            private ScanView svattuale;
            private int max;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool blocco = true;
            bool scanning = true;
            public ScansioneRigheColonneTask(ISpeakActivity par, int NumeroRiga = 0)
            {
                context = par;
                parent = par;
                id = NumeroRiga;
                progress = 0;
            }
            /// <summary>
            /// The first call clears the row highlight on the UI thread and calls RunInBackground
            /// directly; that starts the cell scan at position 0 and cancels this task. Later calls
            /// select the current cell. The result is always null.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                if (!blocco)
                {
                    Seleziona(svattuale);
                    scanning = false;
                }
                else
                {
                    parent.RunOnUiThread(() => {
                        Descansiona(svlist);
                    });
                    
                    svattuale = svlist[0];
                    scanning = true;
                    blocco = false;
                    RunInBackground();
                }
                return null;
            }
            /// <summary>
            /// A row index past the end wraps to 0. Example: with rows of 3, 4 and 2 cells and id
            /// 2, tempId = 3 + 4 = 7, so the row covers indices 7 and 8.
            /// </summary>
            protected override void OnPreExecute()
            {
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                if (!(id < scansioneAttiva.righeColonne.Count))
                    id = 0;
                max = scansioneAttiva.righeColonne[id].Count;
                int tempId = 0;
                for(int j = 0; j<id; j++)
                {
                    tempId = tempId+scansioneAttiva.righeColonne[j].Count;
                }
                for (int i = 0; i < max; i++)
                {
                    svlist.Add(scansioneAttiva.scanViews[tempId + i]);
                }
                // A single-cell row gets speech, zoom and onClick through the one-cell Scansiona;
                // wider rows only get the flags.
                if (svlist.Count == 1)
                {
                    Scansiona(svlist[0],parent);
                }else{
                    Scansiona(svlist,parent);
                }

                scansioneAttiva.attualmenteScansionata = this;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// The loop runs once: a single hold of timescanMs while the row is highlighted.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (blocco)
                {
                    while (progress < 100)
                    {
                        progress = 100;
                        if (scanning)
                        {
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    new EffettoScanRigheColonneTask(parent, id, 0, svlist,true).Execute();
                    Cancel(true);
                }

                return 0;
            }
            /// <summary>
            /// Undoes the zoom that the one-cell Scansiona may have applied. While still at row
            /// level, it clears the row and starts the next row.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (svlist.Count == 1 && scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svlist[0].ScaleX = 1;
                        svlist[0].ScaleY = 1;
                    });
                }
                if (blocco)
                {
                    parent.RunOnUiThread(() => {
                        foreach (ScanView sv in svlist)
                        {
                            sv.scansioneAttivata = false;
                            sv.selezionata = false;
                            sv.Invalidate();
                        }
                    });
                    new ScansioneRigheColonneTask(parent, id + 1).Execute();
                }
            }
        }
        /// <summary>
        /// Cell stage of the row scan. id is the position inside svlist (the chosen row), and riga
        /// is the row number to go back to after the last cell. The first task (selOfBlock true)
        /// first shows the whole row selected.
        /// </summary>
        public class EffettoScanRigheColonneTask : ScansioneTask
        {
            public int id;
            private int riga;
            private int progress = 0;
            private ScanView svattuale;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            bool selectionOfBlock = true;
            public bool scanning = true;
            private bool unique = false;
            public EffettoScanRigheColonneTask(ISpeakActivity par, int Riga, int Id, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = Id;
                riga = Riga;
                progress = 0;
                this.svlist = svlist;
                this.selectionOfBlock = selOfBlock;
            }
            /// <summary>
            /// The selection is posted to the UI thread, so scanning turns false there a moment
            /// later, and the background loop sees the change at a later check.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                parent.RunOnUiThread(() =>
                {
                    Seleziona(svattuale);
                    scanning = false;
                });
                return svattuale;
            }
            /// <summary>
            /// Highlights the current cell through the one-cell Scansiona, then calls onClick and
            /// speaks the text again with Flush, so speech starts over for each cell.
            /// </summary>
            protected override void OnPreExecute()
            {
                svattuale = svlist[id];
                scansioneAttiva.scansionandoInternoRiga = true;
                scansioneAttiva.attualmenteScansionata = this;
                Scansiona(svattuale,parent);
                CellaView cv = (CellaView)svattuale.GetChildAt(0);
                cv.onClick();
                if (scansioneAttiva.leggiContenuto)
                {
                    IDictionary<String, String> d = new Dictionary<String, String>();
                    try
                    {
                        parent.GetSpeechText().Speak(cv.testo, QueueMode.Flush, d);
                    }
                    catch { }
                }
                if (svlist.Count == 1)
                    unique = true;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            protected override int RunInBackground(params int[] o)
            {
                // Row selection feedback: the whole row is shown selected for
                // MINIMUM_SELECTION_TIME, then cleared, except that the current cell keeps its
                // scan flag.
                if (selectionOfBlock)
                {
                    parent.RunOnUiThread(() => {
                        foreach (ScanView sv in svlist)
                        {
                            sv.scansioneAttivata = true;
                            sv.selezionata = true;
                            sv.Invalidate();
                        }
                    });

                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                    parent.RunOnUiThread(() => {
                        foreach (ScanView sv in svlist)
                        {
                            sv.scansioneAttivata = false;
                            sv.selezionata = false;
                            svattuale.scansioneAttivata = true;
                            sv.Invalidate();
                        }
                    });
                }
                // This zoom uses a margin of two times rapportoDimensioni instead of the three
                // used by Scansiona, and it replaces the scale set earlier.
                svattuale.scansioneAttivata = true;
                /* VERSIONE SENZA ANIMAZIONE */
                if (scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svattuale.ScaleX = (svattuale.Width + DialogUtils.rapportoDimensioni * 2) / svattuale.GetChildAt(0).Width;
                        svattuale.ScaleY = (svattuale.Height + DialogUtils.rapportoDimensioni * 2) / svattuale.GetChildAt(0).Height;
                    });
                }
                // A one-cell row skips the timing and is clicked in OnPostExecute. Otherwise the
                // same fill or hold logic applies as in the linear scan.
                if (!unique)
                {
                    if (scansioneAttiva.effettoAttesa)
                    {
                        while (progress < 100)
                        {
                            if (scanning)
                            {
                                progress++;
                                parent.RunOnUiThread(() => {
                                    svattuale.setScanParameters(progress);
                                    svattuale.Invalidate();
                                });
                                try
                                {
                                    Thread.Sleep(scansioneAttiva.timescanMs / 100);
                                }
                                catch { }
                            }
                            else
                            {
                                progress = 100;
                                parent.RunOnUiThread(() =>
                                {
                                    svattuale.selezionata = true;
                                    svattuale.Invalidate();
                                });
                                try
                                {
                                    Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                                }
                                catch { }
                            }
                        }
                        progress = 0;
                    }
                    else
                    {
                        progress = 100;
                        if (scanning)
                        {
                            parent.RunOnUiThread(() => {
                                svattuale.setScanParameters(progress);
                                svattuale.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                        else
                        {
                            parent.RunOnUiThread(() => {
                                svattuale.selezionata = true;
                                svattuale.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                            }
                            catch { }
                        }
                    }
                }


                int res = 0;
                return res;
            }
            /// <summary>
            /// Clears the highlight and zoom on the UI thread. A selected or only cell is clicked,
            /// and row scanning restarts at row 0 unless the cell reports haSalta. Otherwise the
            /// next cell follows, and after the last one row scanning resumes at riga, the same
            /// row. Example: a row of 3 cells runs ids 0, 1 and 2, then goes back to highlighting
            /// that row.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                parent.RunOnUiThread(() => {
                    /* VERSIONE SENZA ANIMAZIONE */
                    if (scansioneAttiva.ingrandisciCella)
                    {
                        svattuale.ScaleX = 1;
                        svattuale.ScaleY = 1;
                    }
                    svattuale.scansioneAttivata = false;
                    svattuale.selezionata = false;
                    svattuale.Invalidate();
                });

                scansioneAttiva.scansionandoInternoRiga = false;

                if (!scanning || unique)
                {
                    CellaView cv = (CellaView)svattuale.GetChildAt(0);
                    cv.PerformClick();
                    if (!cv.haSalta())
                        new ScansioneRigheColonneTask(parent, 0).Execute();
                    else
                        scansioneAttiva.attualmenteScansionata = null;
                }else
                    if (id + 1 >= svlist.Count)
                        new ScansioneRigheColonneTask(parent, riga).Execute();
                    else
                        new EffettoScanRigheColonneTask(parent, riga, id + 1, svlist, false).Execute();
            }
        }

        /// <summary>
        /// Row scan with blocks inside rows: rows are highlighted in turn. Selecting a row leads to
        /// ScansioneBlocchiInterniTask over blocks of numeroBlocchi cells in that row, and from
        /// there to EffettoScanRigheColonneABlocchiTask over the cells of the chosen block.
        /// </summary>
        public class ScansioneRigheColonneABlocchiTask : ScansioneTask
        {
            public int idRiga;
            private int progress = 0;
            private ScanView svattuale;
            private int max;
            private int numeroBlocchiInterni;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool blocco = true;
            bool scanning = true;
            public ScansioneRigheColonneABlocchiTask(ISpeakActivity par, int NumeroRiga = 0)
            {
                context = par;
                parent = par;
                idRiga = NumeroRiga;
                progress = 0;
            }
            /// <summary>
            /// The first call shows the row selected, sets blocco false and calls RunInBackground
            /// directly. With blocco false that call only handles zoom and returns, so the move to
            /// the block scan happens in OnPostExecute once the original hold ends. Later calls
            /// post the cell selection to the UI thread. The result is always null.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                if (!blocco)
                {
                    parent.RunOnUiThread(() =>
                    {
                        svattuale.selezionata = true;
                        svattuale.Invalidate();
                        scanning = false;
                    });
                }
                else
                {
                    Seleziona(svlist);
                    svattuale = svlist[0];
                    scanning = true;
                    blocco = false;
                    RunInBackground();
                }
                return null;
            }
            /// <summary>
            /// Clears both inner-level flags, so a new row task always starts at the outer level.
            /// numeroBlocchiInterni is the integer quotient of the row size by numeroBlocchi; a row
            /// of 10 cells with numeroBlocchi 4 gives 2. It is handed on to the block task.
            /// </summary>
            protected override void OnPreExecute()
            {
                scansioneAttiva.scansionandoInternoRigaABlocchi = false;
                scansioneAttiva.scansionandoInternoBloccoRiga = false;
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                if (!(idRiga < scansioneAttiva.righeColonne.Count))
                    idRiga = 0;
                max = scansioneAttiva.righeColonne[idRiga].Count;
                numeroBlocchiInterni = max / scansioneAttiva.numeroBlocchi;
                int tempId = 0;
                for (int j = 0; j < idRiga; j++)
                {
                    tempId = tempId + scansioneAttiva.righeColonne[j].Count;
                }
                for (int i = 0; i < max; i++)
                {
                    svlist.Add(scansioneAttiva.scanViews[tempId + i]);
                    svlist[i].scansioneAttivata = true;
                }
                // A one-cell row gets onClick and speech directly here rather than through
                // Scansiona; its zoom is applied in RunInBackground.
                if (svlist.Count == 1)
                {
                    CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                    cv.onClick();
                    if (scansioneAttiva.leggiContenuto)
                    {
                        IDictionary<String, String> d = new Dictionary<String, String>();
                        try
                        {
                            parent.GetSpeechText().Speak(cv.testo, QueueMode.Flush, d);
                        }
                        catch { }
                    }
                }

                scansioneAttiva.attualmenteScansionata = this;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// Enlarges a one-cell row from the background thread via RunOnUiThread, with a margin
            /// of two times rapportoDimensioni.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (svlist.Count == 1 && scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svlist[0].ScaleX = (svlist[0].Width + DialogUtils.rapportoDimensioni * 2) / svlist[0].GetChildAt(0).Width;
                        svlist[0].ScaleY = (svlist[0].Height + DialogUtils.rapportoDimensioni * 2) / svlist[0].GetChildAt(0).Height;
                    });
                }

                // At row level the loop runs once, drawing all cells full and holding for
                // timescanMs.
                if (blocco)
                {
                    while (progress < 100)
                    {
                        progress = 100;
                        if (scanning)
                        {
                            foreach (var sv in svlist)
                            {
                                parent.RunOnUiThread(() => {
                                    sv.setScanParameters(progress);
                                    sv.Invalidate();
                                });
                            }
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// Undoes a one-cell zoom. Still at row level, it clears the row and starts the next
            /// one, which wraps in OnPreExecute. After a row selection, it pauses and then starts
            /// the block scan on this row at block 0, with selection feedback.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (svlist.Count == 1 && scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svlist[0].ScaleX = 1;
                        svlist[0].ScaleY = 1;
                    });
                }
                if (blocco)
                {
                    parent.RunOnUiThread(() => {
                        foreach(var sv in svlist){
                            sv.scansioneAttivata = false;
                            sv.selezionata = false;
                            sv.Invalidate();
                        }
                    });
                    new ScansioneRigheColonneABlocchiTask(parent, idRiga + 1).Execute();
                }else
                {
                    //SLEEP X FARE SELEZIONE RIGA AL PRIMO TOCCO
                    try
                    {
                        // OnPostExecute runs on the UI thread, so this pause delays the start of
                        // the block scan by MINIMUM_SELECTION_TIME.
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                    new ScansioneBlocchiInterniTask(parent, idRiga, 0, numeroBlocchiInterni, svlist, true).Execute();
                }
            }
        }

        /// <summary>
        /// Blocks inside one row. id is the row number, numeroCella the block position k, and riga
        /// the row's ScanViews. Block k covers row positions numeroBlocchi*k up to
        /// numeroBlocchi*(k+1)-1, cut at the end of the row. Example: a row of 10 with
        /// numeroBlocchi 4 gives the blocks 0-3, 4-7 and 8-9.
        /// </summary>
        public class ScansioneBlocchiInterniTask : ScansioneTask
        {
            public int id = 0;
            private int progress = 0;
            private ScanView svattuale;
            private int numeroCella;
            private int numeroBlocchi;
            Context context;
            ISpeakActivity parent;
            List<ScanView> riga = new List<ScanView>();
            List<ScanView> svlist = new List<ScanView>();
            bool blocco = true;
            bool selectionOfBlock = true;
            bool scanning = true;
            bool unique = false;
            public ScansioneBlocchiInterniTask(ISpeakActivity par, int IdScanView, int numeroCella, int numeroBlocchi, List<ScanView> riga, bool selection)
            {
                context = par;
                parent = par;
                this.riga = riga;
                id = IdScanView;
                progress = 0;
                this.numeroCella = numeroCella;
                this.numeroBlocchi = numeroBlocchi;
                selectionOfBlock = selection;
            }
            /// <summary>
            /// The first call shows the block selected, makes its first cell current and calls
            /// RunInBackground directly, which pauses the caller for MINIMUM_SELECTION_TIME. The
            /// original task then reaches OnPostExecute with blocco false and starts the cell scan.
            /// Later calls select the current cell. The result is always null.
            /// </summary>
            public override ScanView getCurrentSelection()
            {
                if (!blocco)
                {
                    svattuale.selezionata = true;
                    svattuale.Invalidate();
                    scanning = false;
                }
                else
                {
                    Seleziona(svlist);
                    if(svlist!=null&&svlist.Count>0)
                    svattuale = svlist[0];
                    scanning = true;
                    blocco = false;
                    RunInBackground();
                }
                return null;
            }
            protected override void OnPreExecute()
            {
                // The row highlight from the previous stage is cleared before this block is drawn.
                Descansiona(riga);
                for (int i = scansioneAttiva.numeroBlocchi * numeroCella; i < scansioneAttiva.numeroBlocchi * (numeroCella+1) && i < riga.Count; i++)
                    svlist.Add(riga[i]);
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                for(int i = 0; i < svlist.Count; i++)
                {
                    svlist[i].scansioneAttivata = true;
                }
                scansioneAttiva.attualmenteScansionata = this;

                /* CONTROLLO SCANSIONE RIGA IN CORSO*/
                scansioneAttiva.scansionandoInternoRigaABlocchi = true;
                if (svlist.Count == 1)
                {
                    CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                    cv.onClick();
                    if (scansioneAttiva.leggiContenuto)
                    {
                        IDictionary<String, String> d = new Dictionary<String, String>();
                        try
                        {
                            parent.GetSpeechText().Speak(cv.testo, QueueMode.Flush, d);
                        }
                        catch { }
                    }
                }

                // unique is set only for a one-cell first block. A one-cell block reached by
                // stepping still waits its timescanMs like any other block.
                if (svlist.Count == 1 && selectionOfBlock)
                    unique = true;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// At block level there is one hold of timescanMs with the block drawn full; a unique
            /// block skips it.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (svlist.Count == 1 && scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svlist[0].ScaleX = (svlist[0].Width + DialogUtils.rapportoDimensioni * 2) / svlist[0].GetChildAt(0).Width;
                        svlist[0].ScaleY = (svlist[0].Height + DialogUtils.rapportoDimensioni * 2) / svlist[0].GetChildAt(0).Height;
                    });
                }
                if (!unique)
                {
                    if (blocco)
                    {
                        while (progress < 100)
                        {
                            progress = 100;
                            if (scanning)
                            {
                                foreach (var sv in svlist)
                                {
                                    parent.RunOnUiThread(() => {
                                        sv.setScanParameters(progress);
                                        sv.Invalidate();
                                    });
                                }
                                try
                                {
                                    Thread.Sleep(scansioneAttiva.timescanMs);
                                }
                                catch { }
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                        }
                        catch { }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// A unique first block is clicked at once, and row scanning restarts at row 0 unless
            /// the cell reports haSalta. At block level the block is cleared and the next block
            /// follows; once numeroBlocchi*(k+1) reaches the row size, row scanning resumes at this
            /// row instead. Example: in a row of 10 with numeroBlocchi 4, block k = 2 gives 12
            /// &gt;= 10. After a block selection, the cell scan starts at position 0 of the block.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (svlist.Count == 1 && scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svlist[0].ScaleX = 1;
                        svlist[0].ScaleY = 1;
                    });
                }
                if (unique && selectionOfBlock)
                {
                    Descansiona(svlist);
                    CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                    cv.PerformClick();
                    if (!cv.haSalta())
                        new ScansioneRigheColonneABlocchiTask(parent, 0).Execute();
                    else
                        scansioneAttiva.attualmenteScansionata = null;
                }
                else
                {
                    if (blocco)
                    {
                        Descansiona(svlist);
                        if (scansioneAttiva.numeroBlocchi * (numeroCella + 1) >= riga.Count)
                            new ScansioneRigheColonneABlocchiTask(parent, id).Execute();
                        else
                            new ScansioneBlocchiInterniTask(parent, id, numeroCella + 1, numeroBlocchi, riga, false).Execute();
                    }
                    else
                    {
                        new EffettoScanRigheColonneABlocchiTask(parent, id, 0, svlist, true).Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Cell stage of the row scan with blocks. id is the position in svlist (the chosen block),
        /// and riga is the row to go back to. The first task (selOfBlock true) first shows the
        /// whole block selected.
        /// </summary>
        public class EffettoScanRigheColonneABlocchiTask : ScansioneTask
        {
            public int id;
            private int riga;
            private int progress = 0;
            private ScanView svattuale;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            bool selectionOfBlock = true;
            public bool scanning = true;
            private bool unique = false;
            public EffettoScanRigheColonneABlocchiTask(ISpeakActivity par, int Riga, int Id, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = Id;
                riga = Riga;
                progress = 0;
                this.svlist = svlist;
                this.selectionOfBlock = selOfBlock;
            }
            public override ScanView getCurrentSelection()
            {
                parent.RunOnUiThread(() =>
                {
                    svattuale.selezionata = true;
                    svattuale.Invalidate();
                    scanning = false;
                });
                return svattuale;
            }
            /// <summary>
            /// An index past the end of the block falls back to its first cell. An empty block
            /// cancels this task and restarts row scanning at row 0.
            /// </summary>
            protected override void OnPreExecute()
            {
                /* CONTROLLO SCANSIONE RIGA IN CORSO*/

                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                scansioneAttiva.scansionandoInternoRigaABlocchi = false;
                if(svlist.Count>id)
                    svattuale = svlist[id];
                else
                {
                    if (svlist.Count > 0)
                        svattuale = svlist[0];
                    else
                    {
                        Cancel(true);
                        new ScansioneRigheColonneABlocchiTask(parent, 0).Execute();
                        return;
                    }
                }
                // scansionandoInternoBloccoRiga is cleared by the row task's OnPreExecute;
                // OnPostExecute here clears scansionandoInternoRiga instead.
                scansioneAttiva.scansionandoInternoBloccoRiga = true;
                scansioneAttiva.attualmenteScansionata = this;
                CellaView cv = (CellaView)svattuale.GetChildAt(0);
                cv.onClick();
                if (scansioneAttiva.leggiContenuto)
                {
                    IDictionary<String, String> d = new Dictionary<String, String>();
                    try
                    {
                        parent.GetSpeechText().Speak(cv.testo, QueueMode.Flush, d);
                    }
                    catch { }
                }
                if (svlist.Count == 1)
                    unique = true;
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            /// <summary>
            /// Same feedback and timing as EffettoScanRigheColonneTask. The block is shown selected
            /// for MINIMUM_SELECTION_TIME, the current cell is zoomed with a margin of two times
            /// rapportoDimensioni, and unless it is the only cell its fill or hold runs.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (selectionOfBlock)
                {
                    parent.RunOnUiThread(() =>
                    {
                        foreach (ScanView sv in svlist)
                        {
                            sv.scansioneAttivata = true;
                            sv.selezionata = true;
                            sv.Invalidate();
                        }
                    });

                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                    parent.RunOnUiThread(() =>
                    {
                        foreach (ScanView sv in svlist)
                        {
                            sv.scansioneAttivata = false;
                            sv.selezionata = false;
                            svattuale.scansioneAttivata = true;
                            sv.Invalidate();
                        }
                    });
                }
                /* VERSIONE SENZA ANIMAZIONE */
                if (scansioneAttiva.ingrandisciCella)
                {
                    parent.RunOnUiThread(() => {
                        svattuale.ScaleX = (svattuale.Width+ DialogUtils.rapportoDimensioni * 2) / svattuale.GetChildAt(0).Width;
                        svattuale.ScaleY = (svattuale.Height + DialogUtils.rapportoDimensioni * 2) / svattuale.GetChildAt(0).Height;
                    });
                }
                if (!unique)
                {
                    svattuale.scansioneAttivata = true;
                    if (scansioneAttiva.effettoAttesa)
                    {
                        while (progress < 100)
                        {
                            if (scanning)
                            {
                                progress++;
                                parent.RunOnUiThread(() =>
                                {
                                    svattuale.setScanParameters(progress);
                                    svattuale.Invalidate();
                                });
                                try
                                {
                                    Thread.Sleep(scansioneAttiva.timescanMs / 100);
                                }
                                catch { }
                            }
                            else
                            {
                                progress = 100;
                                parent.RunOnUiThread(() => {
                                    svattuale.selezionata = true;
                                    svattuale.Invalidate();
                                });
                                try
                                {
                                    Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                                }
                                catch { }
                            }
                        }
                        progress = 0;
                    }
                    else
                    {
                        progress = 100;
                        if (scanning)
                        {
                            parent.RunOnUiThread(() => {
                                svattuale.setScanParameters(progress);
                                svattuale.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs);
                            }
                            catch { }
                        }
                        else
                        {
                            parent.RunOnUiThread(() =>
                            {
                                svattuale.selezionata = true;
                                svattuale.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                            }
                            catch { }
                        }
                    }
                }
                int res = 0;
                return res;
            }
            /// <summary>
            /// After the last cell of the block, row scanning resumes at riga rather than at the
            /// block level. A selected or only cell is clicked, and scanning restarts at row 0
            /// unless the cell reports haSalta.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                parent.RunOnUiThread(() => {
                    /* VERSIONE SENZA ANIMAZIONE */
                    if (scansioneAttiva.ingrandisciCella)
                    {
                        svattuale.ScaleX = 1;
                        svattuale.ScaleY = 1;
                    }
                    svattuale.scansioneAttivata = false;
                    svattuale.selezionata = false;
                    svattuale.Invalidate();
                });
                scansioneAttiva.scansionandoInternoRiga = false;

                if (!scanning || unique)
                {
                    CellaView cv = (CellaView)svattuale.GetChildAt(0);
                    cv.PerformClick();
                    if (!cv.haSalta())
                        new ScansioneRigheColonneABlocchiTask(parent, 0).Execute();
                    else
                        scansioneAttiva.attualmenteScansionata = null;
                }else
                    if (id + 1 >= svlist.Count)
                    {
                        new ScansioneRigheColonneABlocchiTask(parent, riga).Execute();
                    }
                    else
                        new EffettoScanRigheColonneABlocchiTask(parent, riga, id + 1, svlist, false).Execute();
            }
        }
        /// <summary>
        /// Step-by-step linear scan. The constructor does the highlighting, and the task waits
        /// until getCurrentSelection(key) executes it. OnPostExecute then clicks (key 0) or builds
        /// a new task at the index GetIdScanview returns for keys 1 to 4.
        /// </summary>
        public class ScansioneSequenzialeTaskM : ScansioneTaskM
        {
            public int id = 0;
            private ScanView sv;
            Context context;
            ISpeakActivity parent;
            public bool scanning;
            private int whatToDo = -1;
            public ScansioneSequenzialeTaskM(ISpeakActivity par, int IdScanView = 0)
                : base()
            {
                context = par;
                parent = par;
                id = IdScanView;
                if(scansioneAttiva.attualmenteScansionataM!=null){
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                }
                // Wrapping: a negative index, such as -1 from GetIdScanview, goes to the last
                // cell, and an index past the end goes to 0. Example: with 10 cells, a next step
                // from 9 gives 10 and lands on 0.
                if (id < 0)
                {
                    id = scansioneAttiva.scanViews.Count - 1;
                    sv = scansioneAttiva.scanViews[id];
                }
                else
                    if (id < scansioneAttiva.scanViews.Count)
                        sv = scansioneAttiva.scanViews[id];
                    else
                    {
                        id = 0;
                        sv = scansioneAttiva.scanViews[id];
                    }
                if (sv != null)
                {
                    if(sv.ChildCount > 0 && sv.GetChildAt(0)!=null)
                        ((CellaView)sv.GetChildAt(0)).onClick();
                }
                Scansiona(sv,parent);
                scansioneAttiva.attualmenteScansionataM = this;
            }
            /// <summary>
            /// Clears scanning when the successor cancels this task.
            /// </summary>
            protected override void OnCancelled()
            {
                scanning = false;
                base.OnCancelled();
            }
            public override void exit()
            {
                scanning = false;
            }
            /// <summary>
            /// key is a FunzioneSensore code, and only 0 shows the selected look. The key is saved
            /// for OnPostExecute. A second Execute on the same instance throws and is caught, so
            /// only the first key is acted on.
            /// </summary>
            public override ScanView getCurrentSelection(int key)
            {
                if(key==0)
                    Seleziona(sv);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return sv;
            }
            protected override void OnPreExecute()
            {
                
            }
            /// <summary>
            /// Only a selection gets the MINIMUM_SELECTION_TIME pause; moves happen at once.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                }
                return 0;
            }
            /// <summary>
            /// Each successor is created with new and needs no Execute, because its constructor
            /// highlights and registers it. A key outside 0 to 4 leaves no cell highlighted and
            /// starts no successor.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(sv);

                    switch (whatToDo)
                    {
                        case 0:
                            CellaView cv = (CellaView)sv.GetChildAt(0);
                            cv.PerformClick();
                            if (!cv.haSalta())
                                new ScansioneSequenzialeTaskM(parent, 0);
                            else
                                scansioneAttiva.attualmenteScansionataM = null;
                            break;
                        case 1:
                            // Example: with no blocks, id 5 and key 2 (next) give index 6.
                            new ScansioneSequenzialeTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                        case 2:
                            new ScansioneSequenzialeTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                        case 3:
                            new ScansioneSequenzialeTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                        case 4:
                            new ScansioneSequenzialeTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Step-by-step block scan: the constructor highlights up to numeroBlocchi cells starting
        /// at id. Key 0 enters the block through EffettoScanSequenzialeABlocchiTaskM, and keys 1 to
        /// 4 move by GetIdScanview.
        /// </summary>
        public class ScansioneSequenzialeABlocchiTaskM : ScansioneTaskM
        {
            public int id = 0;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool scanning = true;
            bool unique = false;
            private int whatToDo = -1;
            public ScansioneSequenzialeABlocchiTaskM(ISpeakActivity par, int IdScanView = 0)
            {
                context = par;
                parent = par;
                id = IdScanView;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                // A negative id counts back from the end: with 10 cells, id -2 gives 8 and the
                // block 8, 9. An id past the end restarts at 0. Blocks are cut at the end of the
                // list.
                if (id < 0)
                {
                    id = scansioneAttiva.scanViews.Count + id;
                    for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < scansioneAttiva.scanViews.Count; i++)
                        svlist.Add(scansioneAttiva.scanViews[id + i]);
                }
                else
                    if (id < scansioneAttiva.scanViews.Count)
                    {
                        for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < scansioneAttiva.scanViews.Count; i++)
                            svlist.Add(scansioneAttiva.scanViews[id + i]);
                    }
                    else
                    {
                        id = 0;
                        for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < scansioneAttiva.scanViews.Count; i++)
                            svlist.Add(scansioneAttiva.scanViews[id + i]);
                    }
                Scansiona(svlist,parent);
                if(svlist.Count==1){
                    unique = true;
                }
                scansioneAttiva.attualmenteScansionataM = this;
            }
            protected override void OnCancelled()
            {
                base.OnCancelled();
                scanning = false;
            }
            public override void exit()
            {
                scanning = false;
            }
            /// <summary>
            /// Returns the block's first cell.
            /// </summary>
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svlist);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return svlist[0];
            }
            protected override void OnPreExecute()
            {
                
            }
            protected override void OnProgressUpdate(params int[] o)
            {
            }
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                }
                return 0;
            }
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(svlist);
                    switch (whatToDo)
                    {
                        case 0:
                            // Enters the block at its first cell, passing id as the block's
                            // absolute start.
                            new EffettoScanSequenzialeABlocchiTaskM(parent,id, 0, svlist, true);
                            break;
                        case 1:
                            new ScansioneSequenzialeABlocchiTaskM(parent, GetIdScanview(id,whatToDo));
                            break;
                        case 2:
                            new ScansioneSequenzialeABlocchiTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                        case 3:
                            new ScansioneSequenzialeABlocchiTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                        case 4:
                            new ScansioneSequenzialeABlocchiTaskM(parent, GetIdScanview(id, whatToDo));
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Cells inside one block, stepped by keys. id is the block's absolute start in scanViews
        /// and idInterno the offset of the current cell. The constructor sets
        /// scansionandoInternoBloccoM, which makes GetIdScanview step by single cells while it
        /// stays true.
        /// </summary>
        public class EffettoScanSequenzialeABlocchiTaskM : ScansioneTaskM
        {
            public int id = 0;
            private ScanView svattuale;
            private int idInterno;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            private int whatToDo;
            bool selectionOfBlock = true;
            bool unique = false;
            public bool scanning = true;
            public EffettoScanSequenzialeABlocchiTaskM(ISpeakActivity par, int IdScanView, int idinterno, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = IdScanView;
                this.idInterno = idinterno;
                this.svlist = svlist;
                this.selectionOfBlock = selOfBlock;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                scansioneAttiva.scansionandoInternoBloccoM = true;
                // Offsets wrap inside the block: -1 becomes the last cell, and an offset past the
                // end becomes 0. Example: for the block 8 to 11, idInterno -1 gives cell 11 and
                // idInterno 4 gives cell 8.
                if (id + idInterno < id)
                {
                    idInterno = svlist.Count-1;
                    svattuale = scansioneAttiva.scanViews[id + svlist.Count-1];
                }
                else
                    if (id + idInterno <= id + svlist.Count-1)
                    {
                        svattuale = scansioneAttiva.scanViews[id + idInterno];
                    }
                    else
                    {
                        idInterno = 0;
                        svattuale = scansioneAttiva.scanViews[id];
                    }

                // A one-cell block is selected and executed at once. whatToDo is still 0, so
                // OnPostExecute clicks it without waiting for a key.
                if (svlist.Count == 1)
                {
                    unique = true;
                    Seleziona(svattuale);
                    try
                    {
                        this.Execute();
                    }
                    catch { }
                }else
                    Scansiona(svattuale,parent);//In uscita la prima di loop

                scansioneAttiva.attualmenteScansionataM = this;
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svattuale);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return svattuale;
            }
            protected override void OnPreExecute()
            {
            }
            /// <summary>
            /// A one-cell block skips this pause.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0 && !unique)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }

                }
                return 0;
            }
            /// <summary>
            /// Key 0 resets the inside-block flag before the click and restarts block scanning at
            /// 0, unless the cell reports haSalta. Other keys step within the block, using the
            /// wrapping above.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning || unique)
                {
                    Descansiona(svattuale);
                    switch (whatToDo)
                    {
                        case 0:
                            scansioneAttiva.scansionandoInternoBloccoM = false;
                            CellaView cv = (CellaView)svattuale.GetChildAt(0);
                            cv.PerformClick();
                            if (!cv.haSalta())
                                new ScansioneSequenzialeABlocchiTaskM(parent, 0);
                            else
                                scansioneAttiva.attualmenteScansionataM = null;
                            break;
                        case 2://AVANTI
                        case 3://GIU
                            new EffettoScanSequenzialeABlocchiTaskM(parent, id, idInterno + 1, svlist, false);
                            break;
                        case 1://SU
                        case 4://INDIETRO
                            new EffettoScanSequenzialeABlocchiTaskM(parent, id, idInterno - 1, svlist, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Step-by-step row scan: the constructor highlights row id. Keys 2 and 3 go to the next
        /// row, keys 1 and 4 to the previous row, and key 0 selects.
        /// </summary>
        public class ScansioneRigheColonneTaskM : ScansioneTaskM
        {
            public int id = 0;
            private int whatToDo;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool scanning = true;
            public ScansioneRigheColonneTaskM(ISpeakActivity par, int NumeroRiga = 0)
            {
                context = par;
                parent = par;
                id = NumeroRiga;
                if(scansioneAttiva.attualmenteScansionataM!=null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                // Negative ids clamp to 0 and ids past the last row wrap to 0. Stepping back from
                // row 0 therefore stays on row 0, and stepping forward from the last row returns
                // to row 0.
                if (id < 0)
                    id = 0;
                if (!(id < scansioneAttiva.righeColonne.Count))
                    id = 0;
                // A row's start in scanViews is the sum of the earlier row sizes; with rows of 3,
                // 4 and 2, row 2 starts at 7.
                int tempId = 0;
                for (int j = 0; j < id; j++)
                {
                    tempId = tempId + scansioneAttiva.righeColonne[j].Count;
                }
                for (int i = 0; i < scansioneAttiva.righeColonne[id].Count; i++)
                {
                    svlist.Add(scansioneAttiva.scanViews[tempId + i]);
                    svlist[i].scansioneAttivata = true;
                }
                Scansiona(svlist,parent);
                scansioneAttiva.attualmenteScansionataM = this;
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svlist);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return svlist[0];
            }
            protected override void OnPreExecute()
            {
                
            }
            protected override void OnProgressUpdate(params int[] o)
            {
                
            }
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0) {
                    try {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    } catch { }
                }
                return 0;
            }
            /// <summary>
            /// A one-cell row is clicked directly. A wider row enters EffettoScanRigheColonneTaskM,
            /// with the row's absolute start recomputed as in the constructor.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(svlist);
                    scansioneAttiva.scansionandoInternoRigaM = false;
                    switch (whatToDo)
                    {
                        case 0:
                            if (svlist.Count == 1)
                            {
                                CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                                cv.PerformClick();
                                if (!cv.haSalta())
                                    new ScansioneRigheColonneTaskM(parent, 0);
                                else
                                    scansioneAttiva.attualmenteScansionataM = null;
                            }else
                            {
                                int tempId = 0;
                                for (int j = 0; j < id; j++)
                                {
                                    tempId = tempId + scansioneAttiva.righeColonne[j].Count;
                                }
                                new EffettoScanRigheColonneTaskM(parent,tempId, 0, svlist, true);
                            }
                            break;
                        case 2:
                        case 3:
                            new ScansioneRigheColonneTaskM(parent, id + 1);
                            break;
                        case 1:
                        case 4:
                            new ScansioneRigheColonneTaskM(parent, id - 1);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Cells inside one row, stepped by keys. The wrapping and key handling match
        /// EffettoScanSequenzialeABlocchiTaskM, with id being the row's absolute start in
        /// scanViews.
        /// </summary>
        public class EffettoScanRigheColonneTaskM : ScansioneTaskM
        {
            public int id = 0;
            private ScanView svattuale;
            private int idInterno;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            private int whatToDo;
            bool selectionOfBlock = true;
            bool unique = false;
            public bool scanning = true;
            public EffettoScanRigheColonneTaskM(ISpeakActivity par, int IdScanView, int idinterno, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = IdScanView;
                this.idInterno = idinterno;
                this.svlist = svlist;
                this.selectionOfBlock = selOfBlock;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                scansioneAttiva.scansionandoInternoBloccoM = true;
                if (id + idInterno < id)
                {
                    idInterno = svlist.Count - 1;
                    svattuale = scansioneAttiva.scanViews[id + svlist.Count - 1];
                }
                else
                    if (id + idInterno <= id + svlist.Count - 1)
                    {
                        svattuale = scansioneAttiva.scanViews[id + idInterno];
                    }
                    else
                    {
                        idInterno = 0;
                        svattuale = scansioneAttiva.scanViews[id];
                    }

                // A one-cell row is executed right away without the selected look; whatToDo
                // defaults to 0, so OnPostExecute clicks it.
                if (svlist.Count == 1)
                    unique = true;
                scansioneAttiva.attualmenteScansionataM = this;
                if(!unique)
                    Scansiona(svattuale,parent);//In uscita la prima di loop
                else 
                    this.Execute();
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svattuale);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return svattuale;
            }
            protected override void OnPreExecute()
            {
            }
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0 && !unique)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                }
                return 0;
            }
            /// <summary>
            /// Key 0 clicks the cell and restarts row scanning unless the cell reports haSalta;
            /// other keys move within the row.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning || unique)
                {
                    Descansiona(svattuale);
                    switch (whatToDo)
                    {
                        case 0:
                            CellaView cv = (CellaView)svattuale.GetChildAt(0);
                            cv.PerformClick();
                            if (!cv.haSalta())
                                new ScansioneRigheColonneTaskM(parent, 0);
                            else
                                scansioneAttiva.attualmenteScansionataM = null;
                            break;
                        case 2://AVANTI
                        case 3://GIU
                            new EffettoScanRigheColonneTaskM(parent, id, idInterno + 1, svlist, false);
                            break;
                        case 1://SU
                        case 4://INDIETRO
                            new EffettoScanRigheColonneTaskM(parent, id, idInterno - 1, svlist, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Step-by-step row scan with blocks. Key 0 on a wider row passes to
        /// ScansioneBlocchiInterniTaskM for that row; otherwise rows are stepped as in
        /// ScansioneRigheColonneTaskM.
        /// </summary>
        public class ScansioneRigheColonneABlocchiTaskM : ScansioneTaskM
        {
            public int id = 0;
            private int whatToDo;
            Context context;
            ISpeakActivity parent;
            List<ScanView> svlist = new List<ScanView>();
            bool scanning = true;
            public ScansioneRigheColonneABlocchiTaskM(ISpeakActivity par, int NumeroRiga = 0)
            {
                context = par;
                parent = par;
                id = NumeroRiga;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                if (id < 0)
                    id = 0;
                if (!(id < scansioneAttiva.righeColonne.Count))
                    id = 0;
                int tempId = 0;
                for (int j = 0; j < id; j++)
                {
                    tempId = tempId + scansioneAttiva.righeColonne[j].Count;
                }
                for (int i = 0; i < scansioneAttiva.righeColonne[id].Count; i++)
                {
                    svlist.Add(scansioneAttiva.scanViews[tempId + i]);
                }
                Scansiona(svlist,parent);
                scansioneAttiva.attualmenteScansionataM = this;
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svlist);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }
                catch { }
                return svlist[0];
            }
            protected override void OnPreExecute()
            {

            }
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }
                }
                return 0;
            }
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(svlist);
                    switch (whatToDo)
                    {
                        case 0:
                            if (svlist.Count == 1)
                            {
                                CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                                cv.PerformClick();
                                if (!cv.haSalta())
                                    new ScansioneRigheColonneABlocchiTaskM(parent, 0);
                                else
                                    scansioneAttiva.attualmenteScansionataM = null;
                            }else
                            {
                                int tempId = 0;
                                // Block scanning of the chosen row starts at position 0.
                                new ScansioneBlocchiInterniTaskM(parent, tempId, svlist, true);
                            }
                            break;
                        case 2:
                        case 3:
                            new ScansioneRigheColonneABlocchiTaskM(parent, id + 1);
                            break;
                        case 1:
                        case 4:
                            new ScansioneRigheColonneABlocchiTaskM(parent, id - 1);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Step-by-step blocks inside a row. id is the row position of the block's first cell, and
        /// a block holds up to numeroBlocchi cells. Positions below 0 and past the end of the row
        /// both go to 0. Example: in a row of 10 with numeroBlocchi 4, next from 8 gives 12 and
        /// returns to 0, and back from 0 gives -4 and stays at 0.
        /// </summary>
        public class ScansioneBlocchiInterniTaskM : ScansioneTaskM
        {
            public int id = 0;
            Context context;
            ISpeakActivity parent;
            private int whatToDo;
            List<ScanView> riga = new List<ScanView>();
            List<ScanView> svlist = new List<ScanView>();
            bool blocco = true;
            bool selectionOfBlock = true;
            bool scanning = true;
            bool unique = false;
            public ScansioneBlocchiInterniTaskM(ISpeakActivity par, int IdScanView, List<ScanView> riga, bool selection)
            {
                context = par;
                parent = par;
                this.riga = riga;
                id = IdScanView;
                this.selectionOfBlock = selection;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                if (id < 0)
                {
                    id = 0;
                    for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < riga.Count; i++)
                        svlist.Add(riga[id + i]);
                }
                else
                    if (id < riga.Count)
                    {
                        for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < riga.Count; i++)
                            svlist.Add(riga[id + i]);
                    }
                    else
                    {
                        id = 0;
                        for (int i = 0; i < scansioneAttiva.numeroBlocchi && id + i < riga.Count; i++)
                            svlist.Add(riga[id + i]);
                    }
                Scansiona(svlist,parent);
                if (svlist.Count == 1)
                    unique = true;
                scansioneAttiva.attualmenteScansionataM = this;
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if(key == 0)
                    Seleziona(svlist);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }catch { }
                return svlist[0];
            }
            protected override void OnPreExecute()
            {
                
            }
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0) {
                    try { Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME); }catch { } 
                }
                return 0;
            }
            /// <summary>
            /// Key 0 clicks a one-cell block directly and otherwise enters its cells at position 0.
            /// Keys 2 and 3 move one block forward, and keys 1 and 4 one block back.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(svlist);
                    switch (whatToDo)
                    {
                        case 0:
                            if (unique)
                            {
                                CellaView cv = (CellaView)svlist[0].GetChildAt(0);
                                cv.PerformClick();
                                if (!cv.haSalta())
                                    new ScansioneRigheColonneABlocchiTaskM(parent, 0);
                                else
                                    scansioneAttiva.attualmenteScansionataM = null;
                            }
                            else
                                new EffettoScanRigheColonneABlocchiTaskM(parent, 0, 0, svlist, true);
                            break;
                        case 2:
                        case 3:
                            new ScansioneBlocchiInterniTaskM(parent, id + scansioneAttiva.numeroBlocchi, riga, false);
                            break;
                        case 1:
                        case 4:
                            new ScansioneBlocchiInterniTaskM(parent, id - scansioneAttiva.numeroBlocchi, riga, false);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Cells inside a row block, stepped by keys. Unlike its sibling classes, it indexes svlist
        /// itself, using id + idInterno as the position; callers pass id 0. A one-cell block is not
        /// executed at once and waits for a key like any other.
        /// </summary>
        public class EffettoScanRigheColonneABlocchiTaskM : ScansioneTaskM
        {
            public int id = 0;
            private ScanView svattuale;
            private int idInterno;
            private List<ScanView> svlist;
            Context context;
            ISpeakActivity parent;
            private int whatToDo;
            bool selectionOfBlock = true;
            bool unique = false;
            public bool scanning = true;
            public EffettoScanRigheColonneABlocchiTaskM(ISpeakActivity par, int IdScanView, int idinterno, List<ScanView> svlist, bool selOfBlock)
            {
                context = par;
                parent = par;
                id = IdScanView;
                this.idInterno = idinterno;
                this.svlist = svlist;
                this.selectionOfBlock = selOfBlock;
                if (scansioneAttiva.attualmenteScansionataM != null)
                    scansioneAttiva.attualmenteScansionataM.Cancel(true);
                scansioneAttiva.scansionandoInternoBloccoM = true;
                // Same wrapping as the other cell tasks. Example: in a 3-cell block, idInterno -1
                // gives position 2 and idInterno 3 gives 0.
                if (id + idInterno < id)
                {
                    idInterno = svlist.Count - 1;
                    svattuale = svlist[id + svlist.Count - 1];
                }
                else
                    if (id + idInterno <= id + svlist.Count - 1)
                    {
                        svattuale = svlist[id + idInterno];
                    }
                    else
                    {
                        idInterno = 0;
                        svattuale = svlist[id];
                    }

                if (svlist.Count == 1)
                    unique = true;
                Scansiona(svattuale,parent);//In uscita la prima di loop
                scansioneAttiva.attualmenteScansionataM = this;
            }
            public override void exit()
            {
                scanning = false;
            }
            public override ScanView getCurrentSelection(int key)
            {
                if (key == 0)
                    Seleziona(svattuale);
                whatToDo = key;
                scanning = false;
                try
                {
                    this.Execute();
                }catch { }
                return svattuale;
            }
            protected override void OnPreExecute()
            {
            }
            /// <summary>
            /// Key 0 always gets the selection pause here, even for a one-cell block.
            /// </summary>
            protected override int RunInBackground(params int[] o)
            {
                if (whatToDo == 0)
                {
                    try
                    {
                        Thread.Sleep(Scansione.MINIMUM_SELECTION_TIME);
                    }
                    catch { }

                }
                return 0;
            }
            /// <summary>
            /// Key 0 clicks and restarts row scanning at 0 unless the cell reports haSalta. Other
            /// keys step to the neighbouring cell in the block and keep id at 0.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                if (!scanning)
                {
                    Descansiona(svattuale);
                    switch (whatToDo)
                    {
                        case 0:
                            CellaView cv = (CellaView)svattuale.GetChildAt(0);
                            cv.PerformClick();
                            if (!cv.haSalta())
                                new ScansioneRigheColonneABlocchiTaskM(parent, 0);
                            else
                                scansioneAttiva.attualmenteScansionataM = null;
                            break;
                        case 2://AVANTI
                        case 3://GIU
                            new EffettoScanRigheColonneABlocchiTaskM(parent, 0, idInterno + 1, svlist, false);
                            break;
                        case 1://SU
                        case 4://INDIETRO
                            new EffettoScanRigheColonneABlocchiTaskM(parent, 0, idInterno - 1, svlist, false);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Pointer or gaze selection on one cell, written with async/await instead of AsyncTask.
        /// Execute awaits RunInBackground, which awaits OnPreExecute and then fills progress from 1
        /// to 100 over about timescanMs. The cell is clicked if nothing stopped the fill first.
        /// </summary>
        public class SelezioneAPuntamentoTask
        {
            public int id = 0;
            private int progress = 0;
            private ScanView scanView;
            private ClockView clockView;
            Context context;
            ISpeakActivity parent;
            bool scanning = true;

            public SelezioneAPuntamentoTask(ISpeakActivity par, int IdScanView)
            {
                context = par;
                parent = par;
                id = IdScanView;
                progress = 0;
            }
            /// <summary>
            /// Ends the fill loop by clearing scanning, so RunInBackground returns 0 and Execute
            /// does not click. It also undoes the zoom, removes the clock view (which DwellTime
            /// mode never adds) and clears the flags.
            /// </summary>
            public void StopScan()
            {
                if (scanView != null)
                {
                    if (scansioneAttiva.ingrandisciCella)
                    {
                        parent.RunOnUiThread(() => {
                            scanView.ScaleX = 1;
                            scanView.ScaleY = 1;
                        });
                    }
                    if (scansioneAttiva.oculare != Oculare.DwellTime)
                    {
                        parent.RunOnUiThread(() => {
                            scanView.RemoveView(clockView);
                        });
                    }
                    scanning = false;
                    scanView.setScanParameters(0);
                    scanView.scansioneAttivata = false;
                    scanView.selezionata = false;
                    parent.RunOnUiThread(() => {
                        scanView.Invalidate();
                    });
                }
            }
            /// <summary>
            /// Resets the visuals like StopScan, but leaves scanning as it is.
            /// </summary>
            public void Cancel(bool forceQuit)
            {
                if (scanView != null)
                {
                    if (scansioneAttiva.ingrandisciCella)
                    {
                        parent.RunOnUiThread(() => {
                            scanView.ScaleX = 1;
                            scanView.ScaleY = 1;
                        });
                    }
                    if (scansioneAttiva.oculare != Oculare.DwellTime)
                    {
                        parent.RunOnUiThread(() => {
                            scanView.RemoveView(clockView);
                        });
                    }
                    scanView.setScanParameters(0);
                    scanView.scansioneAttivata = false;
                    scanView.selezionata = false;
                    parent.RunOnUiThread(() => {
                        scanView.Invalidate();
                    });
                }
            }
            /// <summary>
            /// Contains no await, so it runs synchronously on the caller's thread. It cancels the
            /// registered ScansioneTask and takes the cell; an index past the end resets the
            /// visuals and returns. It then highlights the cell and, outside DwellTime, adds a
            /// ClockView.
            /// </summary>
            public async Task<int> OnPreExecute()
            {
                if (scansioneAttiva.attualmenteScansionata != null)
                    scansioneAttiva.attualmenteScansionata.Cancel(true);
                if (id < scansioneAttiva.scanViews.Count)
                    scanView = scansioneAttiva.scanViews[id];
                else
                {
                    Cancel(true);
                    return 0;
                }

                if (scanView != null)
                {
                    ScansionaOculare(scanView, parent); 
                }

                if (scansioneAttiva.oculare!=Oculare.DwellTime)
                {
                    clockView = new ClockView(parent);
                    // The clock is sized at sizeOfPointer hundredths of the cell's shorter side
                    // and centred on it. Example: a 300 by 200 cell with sizeOfPointer 20 gives 2
                    // * 20 = 40 pixels, placed at (130, 80).
                    float minMis = scanView.Height / 100f;
                    if (minMis > scanView.Width / 100f) minMis = scanView.Width / 100f;
                    parent.RunOnUiThread(() => {
                        clockView.LayoutParameters = new ViewGroup.LayoutParams((int)(minMis * scansioneAttiva.sizeOfPointer), (int)(minMis * scansioneAttiva.sizeOfPointer));
                        scanView.AddView(clockView);
                        clockView.SetX(scanView.Width / 2f - (clockView.LayoutParameters.Width / 2f));
                        clockView.SetY(scanView.Height / 2f - (clockView.LayoutParameters.Height / 2f));
                        scanView.clock = clockView;
                    });
                }
                return 0;
            }
            public async Task<int> RunInBackground()
            {
                await OnPreExecute();
                // The fill runs on a pool thread: progress rises by one every timescanMs/100 ms.
                // setScanParameters is called from that thread, and only Invalidate is posted.
                // When scanning turns false, the cell is cleared and the loop ends.
                await Task.Run(() => {
                    while (progress < 100)
                    {
                        if (scanning)
                        {
                            progress++;
                            scanView.setScanParameters(progress);
                            parent.RunOnUiThread(() => {
                                scanView.Invalidate();
                            });
                            try
                            {
                                Thread.Sleep(scansioneAttiva.timescanMs / 100);
                            }
                            catch { }
                        }else
                        {
                            parent.RunOnUiThread(() => {
                                Descansiona(scanView);// Al cancella chiamo descansiona a prescindere
                            });
                            progress = 100;
                        }
                    }
                });
                // If scanning is still on after the fill, the cell is shown selected and held for
                // MINIMUM_SELECTION_TIME, and 1 is returned so that Execute clicks. A stopped scan
                // returns 0.
                int res = await Task.Run(() => { 
                    if (scanning)
                    {
                        parent.RunOnUiThread(() => {
                            Seleziona(scanView);
                        });
                        try
                        {
                            Thread.Sleep(MINIMUM_SELECTION_TIME);
                        }
                        catch { }
                        return 1;
                    }
                    return 0;
                });
                return res;
            }
            /// <summary>
            /// Posts the click when the result is 1. It then always removes the clock (outside
            /// DwellTime) and clears the cell, so a stopped scan also ends with no highlight.
            /// </summary>
            public async Task<int> Execute()
            {
                int result = await RunInBackground();
                if (result == 1)
                {
                    parent.RunOnUiThread(() => {
                        ((CellaView)scanView.GetChildAt(0)).PerformClick();
                    });
                }
                if (scansioneAttiva.oculare != Oculare.DwellTime)
                {
                    parent.RunOnUiThread(() => {
                        scanView.RemoveView(clockView);
                    });
                }
                parent.RunOnUiThread(() => {
                    Descansiona(scanView);
                });
                return 0;
            }
        }
        /// <summary>
        /// Switch functions and their codes: Nothing -1, Esegui 0, Su 1, Avanti 2, Giu 3, Indietro
        /// 4. These are the key values that getCurrentSelection(key) reads in the M tasks and the
        /// direction codes of GetIdScanview.
        /// </summary>
        public enum FunzioneSensore {
            Nothing = -1, 
            Esegui,
            Su,
            Avanti,
            Giu,
            Indietro,
            // nomi usati da ScansioneActivity e LatoUtente (il valore e' il codice di getCurrentSelection)
            NONE = Nothing, OK = Esegui, UP = Su, NEXT = Avanti, DOWN = Giu, BACK = Indietro,
            /// <summary>
            /// A further set of aliases on the same codes. Because aliases share their values, a
            /// switch or ToString on a FunzioneSensore cannot tell which name was used.
            /// </summary>
            Avanzamento = Esegui, Ritorna = Su, Selezione = Avanti, RitornaAInizioScansione = Giu, Esci = Indietro
        }
    }
}
