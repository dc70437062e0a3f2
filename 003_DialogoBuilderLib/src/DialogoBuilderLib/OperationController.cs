/*
 * Keeps an undo/redo history of grid-editing operations as a list with a cursor. Index 0 is a
 * NULLAPRIMA entry holding the grid at start, and actualOperation points at the last applied
 * entry. Undo dispatches on the entry at the cursor and moves it back one step. Redo dispatches on
 * the entry after the cursor and moves it forward one step. Most handlers swap state: they read
 * the snapshot stored in the entry, write the current state back into that slot and apply the
 * snapshot, so one slot alternates between "before" and "after" data. Initialize must run before
 * any other member, because it creates the list that all of them index.
 */
using System.Collections.Generic;
using System.Linq;

namespace DialogoBuilderLib
{
    public static class OperationController
    {
        /// <summary>
        /// The history list, created by Initialize and null until then. Entries above
        /// actualOperation are the redo branch, and RemoveFromActual cuts them off.
        /// </summary>
        private static List<Operation> operationList;
        /// <summary>
        /// Index of the last applied entry. The code keeps it between 0 and operationList.Count -
        /// 1: Undo refuses at 0 and Redo refuses at the last index. Each handler moves it by
        /// exactly one.
        /// </summary>
        public static int actualOperation;
        /// <summary>
        /// Backing field for PendingParams. Reading this field directly does not clear it, unlike
        /// reading the property.
        /// </summary>
        public static object[] pendingParams;
        /// <summary>
        /// One-shot hand-off of stored parameters to a row/column task. The getter returns a copy
        /// of the array and clears the field, so a second read returns null until the setter runs
        /// again.
        /// </summary>
        public static object[] PendingParams
        {
            get
            {
                if (pendingParams != null)
                {
                    // The list copy gives the caller a new array, so it can be changed without
                    // touching the array still held in the history entry.
                    List<object> l = new List<object>(pendingParams);
                    pendingParams = null;
                    return l.ToArray();
                }
                else return null;
            }
            set
            {
                pendingParams = value;
            }
        }

        /// <summary>
        /// Resets the history to a single NULLAPRIMA entry that holds the current grid, with the
        /// cursor at 0. Nothing can be undone until AddOperationOnHistory appends an entry.
        /// </summary>
        public static void Initialize() 
        {
            operationList = new List<Operation>();
            actualOperation = 0;
            Operation op = new Operation();
            op.tipo = Base.OperationType.NULLAPRIMA;
            op.mainParams = GrigliaUtils.parent.griglia;
            operationList.Add(op);
        }

        /// <summary>
        /// Drops every entry above the cursor, which discards the redo branch. Example: with Count
        /// 5 and actualOperation 2, the entries at indices 4 and 3 are removed, leaving indices 0
        /// to 2. With the cursor already on the last entry, nothing is removed.
        /// </summary>
        public static void RemoveFromActual()
        {
            while (operationList.Count - 1 > actualOperation)
                operationList.RemoveAt(operationList.Count - 1);
        }

        /// <summary>
        /// Records a new user operation. otherParams receives the trailing arguments as an array,
        /// for example three values for a background change.
        /// </summary>
        public static void AddOperationOnHistory(Base.OperationType t, object param1, params object[] otherParams)
        {
            // Truncation comes first, so a new operation made after some undos replaces the redo
            // branch instead of being appended after it.
            RemoveFromActual();
            Operation op = new Operation();
            op.tipo = t;
            op.mainParams = param1;
            op.otherParams = otherParams;
            operationList.Add(op);
            // The cursor ends on the new entry, which is the last one in the list.
            actualOperation++;
        }

        /// <summary>
        /// Overwrites the entry at position with a new Operation. Passing a literal null as the
        /// only trailing argument makes otherParams itself null rather than an array with one null
        /// element, and the IMPOSTA_BANCO handlers rely on that. position must be a valid index.
        /// </summary>
        public static void ReplaceOperationOnHistory(int position, Base.OperationType t, object param1, params object[] param2)
        {
            Operation op = new Operation();
            op.tipo = t;
            op.mainParams = param1;
            op.otherParams = param2;
            operationList[position] = op;
        }

        /// <summary>
        /// Keeps the type and mainParams of the entry at position and replaces only its
        /// otherParams.
        /// </summary>
        public static void ReplaceOtherParams(int position, params object[] param2)
        {
            Operation op = new Operation();
            op.tipo = operationList[position].tipo;
            op.mainParams = operationList[position].mainParams;
            op.otherParams = param2;
            operationList[position] = op;
        }

        /// <summary>
        /// async void: callers cannot await it, and the row/column branches finish after their task
        /// completes. Exceptions raised inside the try, including those after an await, end in the
        /// error toast. A handler that throws after changing state leaves the grid and the cursor
        /// as far as they got.
        /// </summary>
        public static async void Undo()
        {
            // Index 0 is the initial NULLAPRIMA entry, so with the cursor there nothing can be
            // undone and the "nothing to undo" toast is shown.
            if (actualOperation > 0)
            {
                try
                {
                    // Cases not listed here, including NULLAPRIMA, fall to default and do nothing.
                    // The cursor does not move for them.
                    switch (operationList[actualOperation].tipo)
                    {
                        case Base.OperationType.CAMBIO_SFONDO: AnnullaCambioSfondo(); break;
                        case Base.OperationType.RESET_GRIGLIA: AnnullaResetGriglia(); break;
                        case Base.OperationType.MODIFICA_DIMENSIONE_CELLA: AnnullaModificaDimensione(); break;
                        case Base.OperationType.GRIGLIA_PREDEFINITA: AnnullaPredefinite(); break;
                        case Base.OperationType.AGGIUNTO_CELLA: AnnullaCreaCella(); break;
                        case Base.OperationType.ELIMINATO_CELLA: AnnullaEliminaCella(); break;
                        case Base.OperationType.CREA_CELLA_AUTO: AnnullaCreaCellaAuto(); break;
                        case Base.OperationType.MODIFICA_CONTENUTI_CELLA: AnnullaModificaContenuti(); break;
                        case Base.OperationType.MODIFICA_OPZIONI_CELLA: AnnullaOpzioni(); break;
                        // The four row/column cases put the stored position into currX or currY
                        // and the stored extra arguments into PendingParams, then run a
                        // RowColTask. These branches leave actualOperation unchanged in this
                        // method.
                        case Base.OperationType.AGG_RIGA_AFTER:
                            Base.GrigliaUtils.currX = (int)operationList[actualOperation].mainParams;
                            PendingParams = operationList[actualOperation].otherParams;
                            // The first argument is 2, 3, 0 or 1 for the four cases. The AFTER
                            // cases pass dimx and scosty, and the BEFORE cases pass dimy and
                            // scostx. The last argument is true here and false in the matching
                            // Redo branches.
                            await new GrigliaActivity.RowColTask(2, GrigliaUtils.parent.dimx, GrigliaUtils.parent.scosty, GrigliaUtils.parent.griglia, false, true).Execute();
                            break;
                        case Base.OperationType.AGG_COL_AFTER:
                            Base.GrigliaUtils.currX = (int)operationList[actualOperation].mainParams;
                            PendingParams = operationList[actualOperation].otherParams;
                            await new GrigliaActivity.RowColTask(3, GrigliaUtils.parent.dimx, GrigliaUtils.parent.scosty, GrigliaUtils.parent.griglia, false, true).Execute();
                            break;
                        case Base.OperationType.AGG_RIGA_BEFORE:
                            Base.GrigliaUtils.currY = (int)operationList[actualOperation].mainParams;
                            PendingParams = operationList[actualOperation].otherParams;
                            await new GrigliaActivity.RowColTask(0, GrigliaUtils.parent.dimy, GrigliaUtils.parent.scostx, GrigliaUtils.parent.griglia, false, true).Execute();
                            break;
                        case Base.OperationType.AGG_COL_BEFORE:
                            Base.GrigliaUtils.currY = (int)operationList[actualOperation].mainParams;
                            PendingParams = operationList[actualOperation].otherParams;
                            await new GrigliaActivity.RowColTask(1, GrigliaUtils.parent.dimy, GrigliaUtils.parent.scostx, GrigliaUtils.parent.griglia, false, true).Execute();
                            break;
                        case Base.OperationType.MODIFICA_STILE: AnnullaSovracritturaStile(); break;
                        case Base.OperationType.APPLICA_STILE: AnnullaApplicaStile(); break;
                        case Base.OperationType.IMPOSTA_BANCO: AnnullaImpostaBanco(); break;
                        default: break;
                    }
                }
                catch (System.Exception)
                {
                    // Any failure in a handler ends here, with only a short toast shown.
                    Android.Widget.Toast.MakeText(GrigliaUtils.parent, Resource.String.tMsgUndoError, Android.Widget.ToastLength.Short).Show();
                }
            }
            else
                Android.Widget.Toast.MakeText(GrigliaUtils.parent, Resource.String.tMsgNoOperationToUndo, Android.Widget.ToastLength.Short).Show();
        }

        /// <summary>
        /// Mirror of Undo that works on the entry after the cursor. It shares the same async void
        /// and partial-failure behaviour.
        /// </summary>
        public static async void Redo()
        {
            // With the cursor on the last entry there is nothing to redo. RemoveFromActual and
            // AddOperationOnHistory keep this true right after a new operation is recorded.
            if (actualOperation < operationList.Count - 1)
            {
                try
                {
                    // Every handler reads operationList[actualOperation + 1] and ends by
                    // incrementing the cursor, so the cursor lands on the entry just redone.
                    switch (operationList[actualOperation + 1].tipo)
                    {
                        case Base.OperationType.CAMBIO_SFONDO: RipetiCambioSfondo(); break;
                        case Base.OperationType.RESET_GRIGLIA: RipetiResetGriglia(); break;
                        case Base.OperationType.MODIFICA_DIMENSIONE_CELLA: RipetiModificaDimensione(); break;
                        case Base.OperationType.GRIGLIA_PREDEFINITA: RipetiPredefinite(); break;
                        case Base.OperationType.AGGIUNTO_CELLA: RipetiCreaCella(); break;
                        case Base.OperationType.ELIMINATO_CELLA: RipetiEliminaCella(); break;
                        case Base.OperationType.CREA_CELLA_AUTO: RipetiCreaCellaAuto(); break;
                        case Base.OperationType.MODIFICA_CONTENUTI_CELLA: RipetiModificaContenuti(); break;
                        case Base.OperationType.MODIFICA_OPZIONI_CELLA: RipetiOpzioni(); break;
                        case Base.OperationType.AGG_RIGA_AFTER:
                            Base.GrigliaUtils.currX = (int)operationList[actualOperation + 1].mainParams;
                            PendingParams = operationList[actualOperation + 1].otherParams;
                            // Same argument layout as the matching Undo branch, except that the
                            // last argument is false.
                            await new GrigliaActivity.RowColTask(2, GrigliaUtils.parent.dimx, GrigliaUtils.parent.scosty, GrigliaUtils.parent.griglia, false, false).Execute();
                            break;
                        case Base.OperationType.AGG_COL_AFTER:
                            Base.GrigliaUtils.currX = (int)operationList[actualOperation + 1].mainParams;
                            PendingParams = operationList[actualOperation + 1].otherParams;
                            await new GrigliaActivity.RowColTask(3, GrigliaUtils.parent.dimx, GrigliaUtils.parent.scosty, GrigliaUtils.parent.griglia, false, false).Execute();
                            break;
                        case Base.OperationType.AGG_RIGA_BEFORE:
                            Base.GrigliaUtils.currY = (int)operationList[actualOperation + 1].mainParams;
                            PendingParams = operationList[actualOperation + 1].otherParams;
                            await new GrigliaActivity.RowColTask(0, GrigliaUtils.parent.dimy, GrigliaUtils.parent.scostx, GrigliaUtils.parent.griglia, false, false).Execute();
                            break;
                        case Base.OperationType.AGG_COL_BEFORE:
                            Base.GrigliaUtils.currY = (int)operationList[actualOperation + 1].mainParams;
                            PendingParams = operationList[actualOperation + 1].otherParams;
                            await new GrigliaActivity.RowColTask(1, GrigliaUtils.parent.dimy, GrigliaUtils.parent.scostx, GrigliaUtils.parent.griglia, false, false).Execute();
                            break;
                        case Base.OperationType.MODIFICA_STILE: RipetiSovrascritturaStile(); break;
                        case Base.OperationType.APPLICA_STILE: RipetiApplicaStile(); break;
                        case Base.OperationType.IMPOSTA_BANCO: RipetiImpostaBanco(); break;
                        default: break;
                    }
                }
                catch
                {
                    Android.Widget.Toast.MakeText(GrigliaUtils.parent, Resource.String.tMsgRedoError, Android.Widget.ToastLength.Short).Show();
                }
            }
            else
                Android.Widget.Toast.MakeText(GrigliaUtils.parent, Resource.String.tMsgNoOperationToRedo, Android.Widget.ToastLength.Short).Show();
        }

        /// <summary>
        /// The entry holds the background to restore: path in mainParams, then extend flag,
        /// keep-proportions flag and ARGB colour in otherParams[0..2]. The current values are saved
        /// into the same slot before the stored ones are applied, so Redo can put them back.
        /// </summary>
        private static void AnnullaCambioSfondo()
        {
            string sfondoPath = (string)operationList[actualOperation].mainParams;
            bool estendi = (bool)operationList[actualOperation].otherParams[0];
            bool manteniProporzioni = (bool)operationList[actualOperation].otherParams[1];
            int backColor = (int)operationList[actualOperation].otherParams[2];
            // Five arguments after the type become mainParams plus a three-element otherParams.
            // This keeps the layout the read-back lines above expect.
            ReplaceOperationOnHistory(actualOperation, operationList[actualOperation].tipo, Base.GrigliaUtils.grigliaViewAttuale.sfondoPath, Base.GrigliaUtils.grigliaViewAttuale.estendi, Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni, Base.GrigliaUtils.grigliaViewAttuale.backColor1.ToArgb());
            // The cursor moves back before the view is changed. If a later line throws, the slot
            // already holds the new values and the cursor already points below it.
            actualOperation--;
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = sfondoPath;
            Base.GrigliaUtils.grigliaViewAttuale.estendi = estendi;
            Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni = manteniProporzioni;
            Base.GrigliaUtils.grigliaViewAttuale.backColor1 = new Android.Graphics.Color(backColor);
            // primoDisegno is set before Invalidate, so the next draw takes the full first-draw
            // path with the new background.
            Base.GrigliaUtils.grigliaViewAttuale.primoDisegno = true;
            Base.GrigliaUtils.grigliaViewAttuale.Invalidate();
        }

        /// <summary>
        /// Same swap as AnnullaCambioSfondo on the following entry. After it runs, the slot again
        /// holds the background that Undo should restore.
        /// </summary>
        private static void RipetiCambioSfondo()
        {
            string sfondoPath = (string)operationList[actualOperation + 1].mainParams;
            bool estendi = (bool)operationList[actualOperation + 1].otherParams[0];
            bool manteniProporzioni = (bool)operationList[actualOperation + 1].otherParams[1];
            int backColor = (int)operationList[actualOperation + 1].otherParams[2];
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.CAMBIO_SFONDO, Base.GrigliaUtils.grigliaViewAttuale.sfondoPath, Base.GrigliaUtils.grigliaViewAttuale.estendi, Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni, Base.GrigliaUtils.grigliaViewAttuale.backColor1.ToArgb());
            actualOperation++;
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = sfondoPath;
            Base.GrigliaUtils.grigliaViewAttuale.estendi = estendi;
            Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni = manteniProporzioni;
            Base.GrigliaUtils.grigliaViewAttuale.backColor1 = new Android.Graphics.Color(backColor);
            // An empty or null path is stored as an empty string.
            if (Base.GrigliaUtils.grigliaViewAttuale.sfondoPath == null || Base.GrigliaUtils.grigliaViewAttuale.sfondoPath == "")
                Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = "";
            Base.GrigliaUtils.grigliaViewAttuale.primoDisegno = true;
            Base.GrigliaUtils.grigliaViewAttuale.Invalidate();
        }

        /// <summary>
        /// The entry holds the grid that existed before the reset. The method rebuilds the view
        /// from that grid's empty-cell layout and cell views, then makes the stored grid the active
        /// one.
        /// </summary>
        private static void AnnullaResetGriglia()
        {
            Base.Grid griglia = (Base.Grid)operationList[actualOperation].mainParams;
            Base.GrigliaUtils.grigliaViewAttuale.RemoveAllViews();
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = griglia.pathBackground;
            Base.GrigliaUtils.grigliaViewAttuale.estendi = griglia.backgroundExtend;
            Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni = griglia.backgroundProportion;
            Base.GrigliaUtils.grigliaViewAttuale.backColor1 = new Android.Graphics.Color(griglia.backColor);
            Base.GrigliaUtils.grigliaViewAttuale.primoDisegno = true;
            // Row and column counts are taken from the stored grid, so the rebuilt layout has the
            // size it had before the reset, not the reset default.
            int rows = griglia.grigliaVuota.nRigheAttuali;
            int cols = griglia.grigliaVuota.nColonneAttuali;
            string saveName = GrigliaUtils.parent.nomeGriglia;
            GrigliaUtils.parent.griglia = new Base.Grid();
            GrigliaUtils.parent.griglia.grigliaVuota = new Base.Quadro(rows, cols);
            // importGrigliaVuota receives the stored cell matrix and the live view, which fills
            // the new Quadro with the stored layout.
            GrigliaUtils.parent.griglia.grigliaVuota.importGrigliaVuota(griglia.grigliaVuota.griglia, Base.GrigliaUtils.grigliaViewAttuale);
            GrigliaUtils.parent.griglia.name = GrigliaUtils.parent.nomeGriglia;
            GrigliaUtils.parent.griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            // The cell views in the stored grid are reused as they are and added back to the view
            // one by one below.
            GrigliaUtils.parent.griglia.viewCelle = griglia.viewCelle;
            Base.GrigliaUtils.grigliaViewAttuale.Invalidate();
            // Prediction-text cells are reordered only once, after every cell has been added, and
            // only if at least one exists.
            bool needOrderPrediction = false;
            foreach(Base.CellaView cell in GrigliaUtils.parent.griglia.viewCelle)
            {
                if (cell.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    needOrderPrediction = true;
                Base.GrigliaUtils.grigliaViewAttuale.AddView(cell);
            }
            if (needOrderPrediction)
                GrigliaUtils.parent.OrderPredictionCells();
            // Selection and mode state is cleared so that nothing keeps a reference into the grid
            // that was just replaced.
            Base.GrigliaUtils.celleVuoteSelezionate = new List<Base.CellaVuotaView>();
            Base.GrigliaUtils.cellaAutomatica = false;
            Base.GrigliaUtils.cellaSelezionata = null;
            Base.GrigliaUtils.state = Base.ModalitàCreaGriglia.NORMALE;
            Base.GrigliaUtils.tmp = null;
            GrigliaUtils.parent.ChangeButtons(false);
            // Up to here parent.griglia was a temporary grid used during the rebuild. From this
            // line on, the stored grid is the active one.
            GrigliaUtils.parent.griglia = griglia;
            // The slot is cleared to a null grid and null otherParams. RipetiResetGriglia fills it
            // again with the grid current at redo time.
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.RESET_GRIGLIA, null, null);
            actualOperation--;
        }

        /// <summary>
        /// The current grid is stored in the slot before anything is reset. This makes a later Undo
        /// restore exactly this grid.
        /// </summary>
        private static void RipetiResetGriglia()
        {
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.RESET_GRIGLIA, GrigliaUtils.parent.griglia, null);
            actualOperation++;
            // The labels show the fixed default of 10 rows and 16 columns, which matches the
            // Quadro and Inizializza calls below.
            GrigliaUtils.parent.righe.Text = GrigliaUtils.parent.Resources.GetString(Resource.String.vRows) + "(" + 10 + ")";
            GrigliaUtils.parent.colonne.Text = GrigliaUtils.parent.Resources.GetString(Resource.String.vColumns) + "(" + 16 + ")";
            // All four handles take their offset from top.Height / 2 plus the parent's scroll
            // offset on the matching axis.
            Base.GrigliaUtils.top.SetX(-Base.GrigliaUtils.top.Height / 2 + GrigliaUtils.parent.scostx);
            Base.GrigliaUtils.down.SetX(-Base.GrigliaUtils.top.Height / 2 + GrigliaUtils.parent.scostx);
            Base.GrigliaUtils.left.SetY(-Base.GrigliaUtils.top.Height / 2 + GrigliaUtils.parent.scosty);
            Base.GrigliaUtils.right.SetY(-Base.GrigliaUtils.top.Height / 2 + GrigliaUtils.parent.scosty);
            // Every view is removed before the new grid is built, so no cell view of the replaced
            // grid stays attached.
            Base.GrigliaUtils.grigliaViewAttuale.RemoveAllViews();
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = null;
            Base.GrigliaUtils.grigliaViewAttuale.backColor1 = Android.Graphics.Color.White;
            GrigliaUtils.parent.griglia = new Base.Grid();
            GrigliaUtils.parent.griglia.grigliaVuota = new Base.Quadro(10, 16);
            GrigliaUtils.parent.griglia.name = GrigliaUtils.parent.nomeGriglia;
            GrigliaUtils.parent.griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            GrigliaUtils.parent.griglia.Inizializza(10, 16, Base.GrigliaUtils.grigliaViewAttuale, GrigliaUtils.parent.dimx - 20, GrigliaUtils.parent.dimy - 32, GrigliaUtils.parent);
            GrigliaUtils.parent.griglia.viewCelle = new List<Base.CellaView>();
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = "";
            Base.GrigliaUtils.grigliaViewAttuale.sfondoPath = null;
            Base.GrigliaUtils.grigliaViewAttuale.estendi = false;
            Base.GrigliaUtils.grigliaViewAttuale.mantieniProporzioni = false;
            Base.GrigliaUtils.grigliaViewAttuale.backColor1 = Android.Graphics.Color.White;
            Base.GrigliaUtils.celleVuoteSelezionate = new List<Base.CellaVuotaView>();
            Base.GrigliaUtils.cellaAutomatica = false;
            Base.GrigliaUtils.cellaSelezionata = null;
            Base.GrigliaUtils.state = Base.ModalitàCreaGriglia.NORMALE;
            Base.GrigliaUtils.tmp = null;
            GrigliaUtils.parent.ChangeButtons(false);
        }

        /// <summary>
        /// Same rebuild as AnnullaResetGriglia, but the background settings of the view are left
        /// unchanged.
        /// </summary>
        private static void AnnullaPredefinite()
        {
            Base.Grid griglia = (Base.Grid)operationList[actualOperation].mainParams;
            Base.GrigliaUtils.grigliaViewAttuale.RemoveAllViews();
            Base.GrigliaUtils.grigliaViewAttuale.primoDisegno = true;
            int rows = griglia.grigliaVuota.nRigheAttuali;
            int cols = griglia.grigliaVuota.nColonneAttuali;
            GrigliaUtils.parent.griglia = new Base.Grid();
            GrigliaUtils.parent.griglia.grigliaVuota = new Base.Quadro(rows, cols);
            GrigliaUtils.parent.griglia.grigliaVuota.importGrigliaVuota(griglia.grigliaVuota.griglia, Base.GrigliaUtils.grigliaViewAttuale);
            GrigliaUtils.parent.griglia.name = GrigliaUtils.parent.nomeGriglia;
            GrigliaUtils.parent.griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            GrigliaUtils.parent.griglia.viewCelle = griglia.viewCelle;
            Base.GrigliaUtils.grigliaViewAttuale.Invalidate();
            bool needOrderPrediction = false;
            foreach (Base.CellaView cell in GrigliaUtils.parent.griglia.viewCelle)
            {
                if (cell.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    needOrderPrediction = true;
                Base.GrigliaUtils.grigliaViewAttuale.AddView(cell);
            }
            if (needOrderPrediction)
                GrigliaUtils.parent.OrderPredictionCells();
            Base.GrigliaUtils.celleVuoteSelezionate = new List<Base.CellaVuotaView>();
            Base.GrigliaUtils.cellaAutomatica = false;
            Base.GrigliaUtils.cellaSelezionata = null;
            Base.GrigliaUtils.state = Base.ModalitàCreaGriglia.NORMALE;
            Base.GrigliaUtils.tmp = null;
            GrigliaUtils.parent.ChangeButtons(false);
            // The stored pre-change grid becomes active after the temporary rebuild grid, as in
            // AnnullaResetGriglia.
            GrigliaUtils.parent.griglia = griglia;
            // mainParams is cleared, but otherParams is passed as an array and so kept whole.
            // RipetiPredefinite still needs it to know which predefined layout to apply again.
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.GRIGLIA_PREDEFINITA, null, operationList[actualOperation].otherParams);
            actualOperation--;
        }

        /// <summary>
        /// otherParams[0] must be an int[] with at least two values. Both are passed to
        /// RepeatPredefinedGrid.
        /// </summary>
        private static void RipetiPredefinite()
        {
            int[] pars = (int[])operationList[actualOperation + 1].otherParams[0];
            Operation op = new Operation();
            // The grid current before the layout is applied is captured first. A later Undo
            // restores this grid.
            op.mainParams = GrigliaUtils.parent.griglia;
            op.otherParams = operationList[actualOperation + 1].otherParams;
            op.tipo = Base.OperationType.GRIGLIA_PREDEFINITA;
            GrigliaUtils.parent.RepeatPredefinedGrid(Base.GrigliaUtils.grigliaViewAttuale, GrigliaUtils.parent, pars[0], pars[1]);
            // The slot is rewritten only after RepeatPredefinedGrid returns. If that call throws,
            // the slot and the cursor stay unchanged.
            operationList[actualOperation + 1] = op;
            actualOperation++;
        }

        /// <summary>
        /// The entry holds a cell snapshot (ID plus First/Last bounds) and, in otherParams[0],
        /// whether a cell exists at that ID now. If it does, that cell is backed up and replaced by
        /// a cell rebuilt from the snapshot. If not, the edit-dimension mode is left and the
        /// snapshot cell is created.
        /// </summary>
        private static void AnnullaModificaDimensione()
        {
            Base.Cell cellafin = (Base.Cell)operationList[actualOperation].mainParams;
            bool had = (bool)operationList[actualOperation].otherParams[0];
            Base.Cell bk = null;
            // The backup is taken before eliminaCella runs, so it records the cell as it stands
            // now, for Redo.
            if (had)
                bk = GrigliaUtils.parent.griglia.viewCelle[cellafin.ID].toSerializable();
            if (had)
            {
                Base.GrigliaUtils.cellaSelezionata = GrigliaUtils.parent.griglia.viewCelle[cellafin.ID];
                GrigliaUtils.parent.griglia.eliminaCella(GrigliaUtils.parent);
            }
            else
            {
                Base.GrigliaUtils.state = Base.ModalitàCreaGriglia.NORMALE;
                GrigliaUtils.parent.ChangeEditDimButton(true);
                GrigliaUtils.parent.ChangeButtons(false);
            }
            // The new cell spans the grid squares at the snapshot's First and Last corners.
            // Coordinates are used as [Y, X].
            Base.CellaView newcel = GrigliaUtils.parent.griglia.creaEPrendiCella(GrigliaUtils.parent.griglia.grigliaVuota.griglia[cellafin.First.Y, cellafin.First.X], GrigliaUtils.parent.griglia.grigliaVuota.griglia[cellafin.Last.Y, cellafin.Last.X], GrigliaUtils.parent);
            newcel.cloneByCella(cellafin, GrigliaUtils.parent.nome);
            // This loop shifts each cell above the ID up by one and renumbers it, then newcel is
            // put at the ID. Example: Count 5 and ID 2 copies index 3 to 4 and index 2 to 3, then
            // sets index 2 to newcel. The element at the last index is overwritten, so this is
            // only correct if creaEPrendiCella appended newcel as that last element.
            for (int cur = GrigliaUtils.parent.griglia.viewCelle.Count - 1; cur > cellafin.ID; cur--)
            {
                GrigliaUtils.parent.griglia.viewCelle[cur] = GrigliaUtils.parent.griglia.viewCelle[cur - 1];
                GrigliaUtils.parent.griglia.viewCelle[cur].ID = cur;
            }
            newcel.ID = cellafin.ID;
            GrigliaUtils.parent.griglia.viewCelle[cellafin.ID] = newcel; 
            if (newcel.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                GrigliaUtils.parent.OrderPredictionCells();
            // Only when a cell was replaced does the slot get the backup, so Redo can swap again.
            if (had)
            {
                ReplaceOperationOnHistory(actualOperation, Base.OperationType.MODIFICA_DIMENSIONE_CELLA, bk, had);
                actualOperation--;
            }
            else
            {
                // With no cell to swap back, the entry is dropped together with any redo entries
                // above it. Example: entries 0 to 2 with the cursor at 2 become entries 0 and 1
                // with the cursor at 1.
                actualOperation--;
                RemoveFromActual();
            }
        }

        /// <summary>
        /// Deletes the cell at the stored ID and rebuilds it from the stored snapshot, with the
        /// same shift-and-place step as AnnullaModificaDimensione. The cell is deleted even when
        /// had is false, but bk stays null in that case.
        /// </summary>
        private static void RipetiModificaDimensione()
        {
            Base.Cell cellaint = (Base.Cell)operationList[actualOperation + 1].mainParams;
            bool had = (bool)operationList[actualOperation + 1].otherParams[0];
            Base.CellaView c = null;
            Base.Cell bk = null;
            if (had)
            {
                c = GrigliaUtils.parent.griglia.viewCelle[cellaint.ID];
                bk = c.toSerializable();
            }
            // eliminaCella works on the selected cell, so the target must be selected first.
            Base.GrigliaUtils.cellaSelezionata = GrigliaUtils.parent.griglia.viewCelle[cellaint.ID];
            GrigliaUtils.parent.griglia.eliminaCella(GrigliaUtils.parent);
            Base.CellaView newcel = GrigliaUtils.parent.griglia.creaEPrendiCella(GrigliaUtils.parent.griglia.grigliaVuota.griglia[cellaint.First.Y, cellaint.First.X], GrigliaUtils.parent.griglia.grigliaVuota.griglia[cellaint.Last.Y, cellaint.Last.X], GrigliaUtils.parent);
            newcel.cloneByCella(cellaint, GrigliaUtils.parent.nome);
            for (int cur = GrigliaUtils.parent.griglia.viewCelle.Count - 1; cur > cellaint.ID; cur--)
            {
                GrigliaUtils.parent.griglia.viewCelle[cur] = GrigliaUtils.parent.griglia.viewCelle[cur - 1];
                GrigliaUtils.parent.griglia.viewCelle[cur].ID = cur;
            }
            newcel.ID = cellaint.ID;
            GrigliaUtils.parent.griglia.viewCelle[cellaint.ID] = newcel;
            if (newcel.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                GrigliaUtils.parent.OrderPredictionCells();
            // had is passed as a single trailing argument, so otherParams becomes a one-element
            // array again, as the read above expects.
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.MODIFICA_DIMENSIONE_CELLA, bk, had);
            actualOperation++;
        }

        /// <summary>
        /// mainParams is the index of the last cell that existed before the creation. Every cell
        /// above that index is deleted from the end, and its corners are recorded, four ints per
        /// cell.
        /// </summary>
        private static void AnnullaCreaCella()
        {
            int endOps = (int)operationList[actualOperation].mainParams;
            List<int> act = new List<int>();
            // cur is recomputed from Count on each pass instead of being decremented. The loop
            // ends only because each eliminaCella call shortens viewCelle. Example: Count 7 and
            // endOps 4 delete index 6 and then index 5, giving 8 ints.
            if (GrigliaUtils.parent.griglia.viewCelle.Count - 1 > endOps)
                for (int cur = GrigliaUtils.parent.griglia.viewCelle.Count - 1; GrigliaUtils.parent.griglia.viewCelle.Count - 1 > endOps; cur = GrigliaUtils.parent.griglia.viewCelle.Count - 1)
                {
                    // The order is Primo.Y, Primo.X, Ultimo.Y, Ultimo.X. RipetiCreaCella reads the
                    // four values in this same order as [row, column] pairs.
                    act.Add(GrigliaUtils.parent.griglia.viewCelle[cur].Primo.Y);
                    act.Add(GrigliaUtils.parent.griglia.viewCelle[cur].Primo.X);
                    act.Add(GrigliaUtils.parent.griglia.viewCelle[cur].Ultimo.Y);
                    act.Add(GrigliaUtils.parent.griglia.viewCelle[cur].Ultimo.X);
                    Base.GrigliaUtils.cellaSelezionata = GrigliaUtils.parent.griglia.viewCelle[cur];
                    GrigliaUtils.parent.griglia.eliminaCella(GrigliaUtils.parent);
                }
            else
            {
                // With nothing to delete, the entry becomes an empty array and the cursor moves
                // back. Undo is then called again, so the user's undo goes on to the entry below
                // instead of stopping on a no-op.
                ReplaceOperationOnHistory(actualOperation, Base.OperationType.AGGIUNTO_CELLA, act.ToArray(), null);
                actualOperation--;
                Undo();
                return;
            }
            // The slot now holds the corner list, which RipetiCreaCella turns back into cells.
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.AGGIUNTO_CELLA, act.ToArray(), null);
            actualOperation--;
        }

        /// <summary>
        /// Recreates one cell for every four ints, in the order they were recorded, which is
        /// highest former index first.
        /// </summary>
        private static void RipetiCreaCella()
        {
            int[] gets = (int[])operationList[actualOperation + 1].mainParams;
            for (int counter = 0; counter < gets.Length; counter += 4)
                GrigliaUtils.parent.griglia.creaEPrendiCella(GrigliaUtils.parent.griglia.grigliaVuota.griglia[gets[counter], gets[counter + 1]], GrigliaUtils.parent.griglia.grigliaVuota.griglia[gets[counter + 2], gets[counter + 3]], GrigliaUtils.parent);
            // Rebuilds the index that AnnullaCreaCella needs: last index minus the number of cells
            // created. Example: Count 7 after creating 2 cells gives 7 - 1 - 2 = 4.
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.AGGIUNTO_CELLA, GrigliaUtils.parent.griglia.viewCelle.Count - 1 - gets.Length / 4, null);
            actualOperation++;
            // An empty entry is stepped over by redoing the next one as well, mirroring the extra
            // Undo call in AnnullaCreaCella.
            if (gets.Length == 0)
                Redo();
        }

        /// <summary>
        /// Deletes the cell at the ID of the stored snapshot. The entry is not rewritten, so Redo
        /// rebuilds from the same snapshot.
        /// </summary>
        private static void AnnullaCreaCellaAuto()
        {
            Base.Cell cell = (Base.Cell)operationList[actualOperation].mainParams;
            bool need = false;
            // The type is read before deletion, because the prediction reorder is decided after
            // the cell is gone.
            Base.GrigliaUtils.cellaSelezionata = GrigliaUtils.parent.griglia.viewCelle[cell.ID];
            if (Base.GrigliaUtils.cellaSelezionata.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                need = true;
            GrigliaUtils.parent.griglia.eliminaCella(GrigliaUtils.parent);
            if (need)
                GrigliaUtils.parent.OrderPredictionCells();
            actualOperation--;
        }

        /// <summary>
        /// Rebuilds the cell from the stored bounds and copies the snapshot's contents into it. The
        /// cursor moves forward without rewriting the entry.
        /// </summary>
        private static void RipetiCreaCellaAuto()
        {
            Base.Cell cell = (Base.Cell)operationList[actualOperation + 1].mainParams;
            Base.CellaView c = GrigliaUtils.parent.griglia.creaEPrendiCella(GrigliaUtils.parent.griglia.grigliaVuota.griglia[cell.First.Y, cell.First.X], GrigliaUtils.parent.griglia.grigliaVuota.griglia[cell.Last.Y, cell.Last.X], GrigliaUtils.parent);
            if (c != null)
                c.cloneByCella(cell, GrigliaUtils.parent.nome);
            if (c.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                GrigliaUtils.parent.OrderPredictionCells();
            actualOperation++;
        }

        /// <summary>
        /// The entry holds snapshots of the deleted cells. Each is recreated and moved back to its
        /// original ID. The entry is left as it is, for Redo.
        /// </summary>
        private static void AnnullaEliminaCella()
        {
            List<Base.Cell> toAct = (List<Base.Cell>)operationList[actualOperation].mainParams;
            bool need = false;
            // Ascending ID order is required so that each insertion finds every lower ID already
            // restored. Example: deleted IDs 1 and 3 from five cells are restored at 1 first, then
            // at 3, giving the original order.
            foreach (Base.Cell cell in toAct.OrderBy(c => c.ID))
            {
                Base.CellaView newcel = GrigliaUtils.parent.griglia.creaEPrendiCella(GrigliaUtils.parent.griglia.grigliaVuota.griglia[cell.First.Y, cell.First.X], GrigliaUtils.parent.griglia.grigliaVuota.griglia[cell.Last.Y, cell.Last.X], GrigliaUtils.parent);
                newcel.cloneByCella(cell, GrigliaUtils.parent.nome);
                // Same shift as in AnnullaModificaDimensione: later cells move up one place and
                // are renumbered, so the recreated cell can take its original ID.
                for (int cur = GrigliaUtils.parent.griglia.viewCelle.Count - 1; cur > cell.ID; cur--)
                {
                    GrigliaUtils.parent.griglia.viewCelle[cur] = GrigliaUtils.parent.griglia.viewCelle[cur - 1];
                    GrigliaUtils.parent.griglia.viewCelle[cur].ID = cur;
                }
                if (newcel.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    need = true;
                newcel.ID = cell.ID;
                GrigliaUtils.parent.griglia.viewCelle[cell.ID] = newcel;
            }
            if (need)
                GrigliaUtils.parent.OrderPredictionCells();
            actualOperation--;
        }

        /// <summary>
        /// Deletes the cells listed in the entry, highest ID first. Each removal then leaves the
        /// lower stored IDs still pointing at the intended cells.
        /// </summary>
        private static void RipetiEliminaCella()
        {
            List<Base.Cell> toAct = (List<Base.Cell>)operationList[actualOperation + 1].mainParams;
            bool need = false;
            foreach (Base.Cell cell in toAct.OrderByDescending(c => c.ID))
            {
                Base.GrigliaUtils.cellaSelezionata = GrigliaUtils.parent.griglia.viewCelle[cell.ID];
                if (Base.GrigliaUtils.cellaSelezionata.tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    need = true;
                GrigliaUtils.parent.griglia.eliminaCella(GrigliaUtils.parent);
            }
            if (need)
                GrigliaUtils.parent.OrderPredictionCells();
            actualOperation++;
        }

        /// <summary>
        /// The entry holds content snapshots keyed by cell ID. Each cell's current state is backed
        /// up before the snapshot is copied in, and the slot then holds the backups, so Undo and
        /// Redo swap the same pair.
        /// </summary>
        private static void AnnullaModificaContenuti()
        {
            List<Base.Cell> toChange = (List<Base.Cell>)operationList[actualOperation].mainParams;
            List<Base.Cell> toAct = new List<Base.Cell>();
            // Cells keep their positions here. Only contents change, so the stored IDs stay valid.
            foreach (Base.Cell cell in toChange)
            {
                Base.Cell bk = GrigliaUtils.parent.griglia.viewCelle[cell.ID].toSerializable();
                toAct.Add(bk);
                GrigliaUtils.parent.griglia.viewCelle[cell.ID].cloneByCella(cell, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cell.ID].Invalidate();
            }
            // toAct is a List, not an object array, so it goes into mainParams. The null literal
            // leaves otherParams null.
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.MODIFICA_CONTENUTI_CELLA, toAct, null);
            actualOperation--;
        }

        /// <summary>
        /// Identical swap on the following entry. The result is the same whichever direction runs
        /// first.
        /// </summary>
        private static void RipetiModificaContenuti()
        {
            List<Base.Cell> toChange = (List<Base.Cell>)operationList[actualOperation + 1].mainParams;
            List<Base.Cell> toAct = new List<Base.Cell>();
            foreach (Base.Cell cell in toChange)
            {
                Base.Cell bk = GrigliaUtils.parent.griglia.viewCelle[cell.ID].toSerializable();
                toAct.Add(bk);
                GrigliaUtils.parent.griglia.viewCelle[cell.ID].cloneByCella(cell, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cell.ID].Invalidate();
            }
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.MODIFICA_CONTENUTI_CELLA, toAct, null);
            actualOperation++;
        }

        /// <summary>
        /// mainParams holds one bool[4] per cell and otherParams[0] holds the matching cell IDs.
        /// The two lists are parallel and indexed by the same counter.
        /// </summary>
        private static void AnnullaOpzioni()
        {
            List<bool[]> opzioni = (List<bool[]>)operationList[actualOperation].mainParams;
            List<int> cellsIds = (List<int>)operationList[actualOperation].otherParams[0];
            List<bool[]> bk = new List<bool[]>();
            // The loop runs over the ID list, so the flag list must have at least as many entries.
            for (int counter = 0; counter < cellsIds.Count; counter++)
            {
                bool[] op = opzioni[counter];
                int getCell = cellsIds[counter];
                // The flag order is nascosta, scansionabile, selezionabile, scrittura_banco. The
                // backup uses the same order as the assignments below, so the swap is symmetric.
                bk.Add(new bool[] { GrigliaUtils.parent.griglia.viewCelle[getCell].nascosta, GrigliaUtils.parent.griglia.viewCelle[getCell].scansionabile, GrigliaUtils.parent.griglia.viewCelle[getCell].selezionabile, GrigliaUtils.parent.griglia.viewCelle[getCell].scrittura_banco });
                GrigliaUtils.parent.griglia.viewCelle[getCell].nascosta = op[0];
                GrigliaUtils.parent.griglia.viewCelle[getCell].scansionabile = op[1];
                GrigliaUtils.parent.griglia.viewCelle[getCell].selezionabile = op[2];
                GrigliaUtils.parent.griglia.viewCelle[getCell].scrittura_banco = op[3];
                GrigliaUtils.parent.griglia.viewCelle[getCell].Invalidate();
            }
            // The ID list goes back as a single trailing argument, so it stays in otherParams[0].
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.MODIFICA_OPZIONI_CELLA, bk, operationList[actualOperation].otherParams[0]);
            actualOperation--;
        }

        /// <summary>
        /// Same swap as AnnullaOpzioni, on the following entry.
        /// </summary>
        private static void RipetiOpzioni()
        {
            List<bool[]> opzioni = (List<bool[]>)operationList[actualOperation + 1].mainParams;
            List<int> cellsIds = (List<int>)operationList[actualOperation + 1].otherParams[0];
            List<bool[]> bk = new List<bool[]>();
            for (int counter = 0; counter < cellsIds.Count; counter++)
            {
                bool[] op = opzioni[counter];
                int getCell = cellsIds[counter];
                bk.Add(new bool[] { GrigliaUtils.parent.griglia.viewCelle[getCell].nascosta, GrigliaUtils.parent.griglia.viewCelle[getCell].scansionabile, GrigliaUtils.parent.griglia.viewCelle[getCell].selezionabile, GrigliaUtils.parent.griglia.viewCelle[getCell].scrittura_banco });
                GrigliaUtils.parent.griglia.viewCelle[getCell].nascosta = op[0];
                GrigliaUtils.parent.griglia.viewCelle[getCell].scansionabile = op[1];
                GrigliaUtils.parent.griglia.viewCelle[getCell].selezionabile = op[2];
                GrigliaUtils.parent.griglia.viewCelle[getCell].scrittura_banco = op[3];
                GrigliaUtils.parent.griglia.viewCelle[getCell].Invalidate();
            }
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.MODIFICA_OPZIONI_CELLA, bk, operationList[actualOperation + 1].otherParams[0]);
            actualOperation++;
        }

        /// <summary>
        /// mainParams holds one Shape per cell. otherParams[0] holds pairs of {cell index,
        /// stilePredefinito value}. Both lists are walked in parallel and swapped with the cells'
        /// current values.
        /// </summary>
        private static void AnnullaApplicaStile()
        {
            List<Base.Shape> stiliPrec = (List<Base.Shape>)operationList[actualOperation].mainParams;
            List<int[]> bindStile = (List<int[]>)operationList[actualOperation].otherParams[0];
            List<Base.Shape> app = new List<Base.Shape>();
            List<int[]> bindStileNew = new List<int[]>();
            for(int counter = 0; counter < stiliPrec.Count; counter ++)
            {
                Base.Shape stile = stiliPrec[counter];
                int[] bind = bindStile[counter];
                app.Add(GrigliaUtils.parent.griglia.viewCelle[bind[0]].stile);
                // The new pair keeps the cell index and records the cell's current
                // stilePredefinito before it is overwritten with bind[1].
                bindStileNew.Add(new int[] { bind[0], GrigliaUtils.parent.griglia.viewCelle[bind[0]].stilePredefinito });
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].stile = stile;
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].stilePredefinito = bind[1];
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].Invalidate();
            }
            // bindStileNew is not an object array, so it is wrapped into a one-element
            // otherParams. This matches the read of otherParams[0].
            ReplaceOperationOnHistory(actualOperation, Base.OperationType.APPLICA_STILE, app, bindStileNew);
            actualOperation--;
        }

        /// <summary>
        /// Same swap as AnnullaApplicaStile, on the following entry.
        /// </summary>
        private static void RipetiApplicaStile()
        {
            List<Base.Shape> stiliPrec = (List<Base.Shape>)operationList[actualOperation + 1].mainParams;
            List<int[]> bindStile = (List<int[]>)operationList[actualOperation + 1].otherParams[0];
            List<Base.Shape> app = new List<Base.Shape>();
            List<int[]> bindStileNew = new List<int[]>();
            for (int counter = 0; counter < stiliPrec.Count; counter++)
            {
                Base.Shape stile = stiliPrec[counter];
                int[] bind = bindStile[counter];
                app.Add(GrigliaUtils.parent.griglia.viewCelle[bind[0]].stile);
                bindStileNew.Add(new int[] { bind[0], GrigliaUtils.parent.griglia.viewCelle[bind[0]].stilePredefinito });
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].stile = stile;
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].stilePredefinito = bind[1];
                GrigliaUtils.parent.griglia.viewCelle[bind[0]].Invalidate();
            }
            ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.APPLICA_STILE, app, bindStileNew);
            actualOperation++;
        }

        /// <summary>
        /// The entry holds a Shape to write back under its own name, plus the style ID in
        /// otherParams[0]. The style currently stored under that ID becomes the new entry content.
        /// </summary>
        private static void AnnullaSovracritturaStile()
        {
            Base.Shape s = (Base.Shape)operationList[actualOperation].mainParams;
            int id = (int)operationList[actualOperation].otherParams[0];
            string name = s.name;
            // The replacement entry is built by reading getStileById before Sovrascrivi runs.
            Operation bind = new Operation();
            bind.mainParams = Base.DialogUtils.getStileById(id);
            bind.otherParams = new object[] { id };
            bind.tipo = Base.OperationType.MODIFICA_STILE;
            s.Sovrascrivi(GrigliaUtils.parent, name);
            Android.Widget.Toast.MakeText(GrigliaUtils.parent, GrigliaUtils.parent.Resources.GetString(Resource.String.tMsgShapeOperation) + name + GrigliaUtils.parent.Resources.GetString(Resource.String.tMsgShapeOperationRestored), Android.Widget.ToastLength.Short).Show();
            // Every cell view is redrawn, because any of them may use the style that was changed.
            foreach (Base.CellaView c in GrigliaUtils.parent.griglia.viewCelle) c.Invalidate();
            // The slot is written directly instead of through ReplaceOperationOnHistory. It has
            // the same effect: type, Shape and a one-element ID array.
            operationList[actualOperation] = bind;
            actualOperation--;
        }

        /// <summary>
        /// Same steps as AnnullaSovracritturaStile on the following entry. Only the toast text
        /// differs.
        /// </summary>
        private static void RipetiSovrascritturaStile()
        {
            Base.Shape s = (Base.Shape)operationList[actualOperation + 1].mainParams;
            int id = (int)operationList[actualOperation + 1].otherParams[0];
            string name = s.name;
            Operation bind = new Operation();
            bind.mainParams = Base.DialogUtils.getStileById(id);
            bind.otherParams = new object[] { id };
            bind.tipo = Base.OperationType.MODIFICA_STILE;
            s.Sovrascrivi(GrigliaUtils.parent, name);
            Android.Widget.Toast.MakeText(GrigliaUtils.parent, GrigliaUtils.parent.Resources.GetString(Resource.String.tMsgShapeOperation) + name + GrigliaUtils.parent.Resources.GetString(Resource.String.tMsgShapeOperationOverrided), Android.Widget.ToastLength.Short).Show();
            foreach (Base.CellaView c in GrigliaUtils.parent.griglia.viewCelle) c.Invalidate();
            operationList[actualOperation + 1] = bind;
            actualOperation++;
        }

        /// <summary>
        /// The entry holds one cell snapshot and, optionally, a second one in otherParams[0]. Each
        /// snapshot is copied into the cell with its ID after that cell's current state is backed
        /// up, and the backups become the entry.
        /// </summary>
        private static void AnnullaImpostaBanco()
        {
            Base.Cell cf = (Base.Cell)operationList[actualOperation].mainParams;
            Base.Cell bk = GrigliaUtils.parent.griglia.viewCelle[cf.ID].toSerializable();
            // otherParams is null when the entry was written with a null literal, as the else
            // branch below does. It is checked before the first element is read.
            if (operationList[actualOperation].otherParams != null && operationList[actualOperation].otherParams[0] != null)
            {
                Base.Cell cf2 = (Base.Cell)operationList[actualOperation].otherParams[0];
                Base.Cell bk2 = GrigliaUtils.parent.griglia.viewCelle[cf2.ID].toSerializable();
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].cloneByCella(cf, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf2.ID].cloneByCella(cf2, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].Invalidate();
                GrigliaUtils.parent.griglia.viewCelle[cf2.ID].Invalidate();
                if (GrigliaUtils.parent.griglia.viewCelle[cf.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT || GrigliaUtils.parent.griglia.viewCelle[cf2.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    GrigliaUtils.parent.OrderPredictionCells();
                // Both backups go back, so the two-cell form stays two-cell for the next swap.
                ReplaceOperationOnHistory(actualOperation, Base.OperationType.IMPOSTA_BANCO, bk, bk2);
            }
            else
            {
                // Single-cell form: only the first snapshot is applied, and the entry stays
                // single-cell.
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].cloneByCella(cf, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].Invalidate();
                if (GrigliaUtils.parent.griglia.viewCelle[cf.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    GrigliaUtils.parent.OrderPredictionCells();
                ReplaceOperationOnHistory(actualOperation, Base.OperationType.IMPOSTA_BANCO, bk, null);
            }
            actualOperation--;
        }

        /// <summary>
        /// Same swap as AnnullaImpostaBanco, on the following entry.
        /// </summary>
        private static void RipetiImpostaBanco()
        {
            Base.Cell cf = (Base.Cell)operationList[actualOperation + 1].mainParams;
            Base.Cell bk = GrigliaUtils.parent.griglia.viewCelle[cf.ID].toSerializable();
            // The same null check as in AnnullaImpostaBanco picks the one-cell or two-cell form.
            if (operationList[actualOperation + 1].otherParams != null && operationList[actualOperation + 1].otherParams[0] != null)
            {
                Base.Cell cf2 = (Base.Cell)operationList[actualOperation + 1].otherParams[0];
                Base.Cell bk2 = GrigliaUtils.parent.griglia.viewCelle[cf2.ID].toSerializable();
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].cloneByCella(cf, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf2.ID].cloneByCella(cf2, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].Invalidate();
                GrigliaUtils.parent.griglia.viewCelle[cf2.ID].Invalidate();
                if (GrigliaUtils.parent.griglia.viewCelle[cf.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT || GrigliaUtils.parent.griglia.viewCelle[cf2.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    GrigliaUtils.parent.OrderPredictionCells();
                ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.IMPOSTA_BANCO, bk, bk2);
            }
            else
            {
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].cloneByCella(cf, GrigliaUtils.parent.nome);
                GrigliaUtils.parent.griglia.viewCelle[cf.ID].Invalidate();
                if (GrigliaUtils.parent.griglia.viewCelle[cf.ID].tipo == Base.TypeCell.FIELDPREDICTIONTEXT)
                    GrigliaUtils.parent.OrderPredictionCells();
                ReplaceOperationOnHistory(actualOperation + 1, Base.OperationType.IMPOSTA_BANCO, bk, null);
            }
            // The cursor advances only after every change and the entry rewrite have finished, so
            // an exception earlier leaves it unchanged.
            actualOperation++;
        }
    }
}
