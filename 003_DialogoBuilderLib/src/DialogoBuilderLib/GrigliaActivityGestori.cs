/*
 * Drives the grid editor screen: it loads a saved or temporary grid into the editor, and it builds
 * the buttons that act on the selected cell. It also handles every grid and cell button and
 * answers the license check. Most handlers read and write the static state in Base.GrigliaUtils,
 * which they share through it: the selected cell or cells, the editing mode, the copied-cell notes
 * and the structures path. Edits that change cells are recorded through OperationController before
 * or after they run, so undo can restore them. dopoLayoutCreaCella must run once the layout is
 * measured, because it reads view positions and button sizes and creates the cell buttons that
 * ChangeEditDimButton and the other handlers touch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Base;
using DraveBex;
using LicenseVerificationLibrary;
using LicenseVerificationLibrary.Policy;

namespace DialogoBuilderLib
{
    //pezzo della GrigliaActivity con i gestori dei bottoni, i metodi di IGrigliaActivity e della licenza
    public partial class GrigliaActivity : IGrigliaActivity, View.IOnTouchListener, ILicenseCheckerCallback
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult, so that the result handler can tell
        /// which child screen returned.
        /// </summary>
        public const int ContentId = 1001;
        public const int SfondoId = 1002;
        public const int BancoId = 1003;
        public const int ComandiId = 1004;

        /// <summary>
        /// Position of the grid view, read in dopoLayoutCreaCella after the first layout, when GetX
        /// and GetY hold real values.
        /// </summary>
        float _viewX, _viewY;
        float appuntoY;
        /// <summary>
        /// Set once a rename succeeds and returned to the caller as the "Renamed" extra, both on
        /// save and on leaving without saving.
        /// </summary>
        bool rinominata = false;

        #region IGrigliaActivity

        public override void ChangeEditDimButton(bool enable)
        {
            // The cell buttons are created only in CreaBottoniCella after layout, so a call that
            // comes earlier does nothing.
            if (modifica == null)
                return;
            modifica.Clickable = enable;
            // Disabling both blocks clicks and greys the text, so the button looks inactive as
            // well as being inactive.
            modifica.SetTextColor(enable ? Color.Black : Color.Gray);
        }

        public override void HideBoxes(List<CellaVuotaView> zeri)
        {
            // Hides every given empty box and unselects it, then empties the caller's own list, so
            // the list passed in is empty afterwards.
            foreach (CellaVuotaView z in zeri)
            {
                z.Selected = false;
                z.Visibility = ViewStates.Invisible;
            }
            zeri.Clear();
        }

        //pressione lunga: i banchi testi, simboli e calcoli aprono il loro stile (BancoActivity), le altre celle i contenuti
        public override void LongClickOnCell()
        {
            // A long press with no selected cell is ignored, so the branches below can dereference
            // the selected cell.
            if (Base.GrigliaUtils.cellaSelezionata == null)
                return;
            TipoCella t = Base.GrigliaUtils.cellaSelezionata.tipo;
            if (t == TipoCella.TextBench || t == TipoCella.SymbolBench || t == TipoCella.CalcBench)
                StartActivityForResult(new Intent(this, typeof(BancoActivity)), BancoId);
            else
                modCont_Click();
        }

        public override int GetOffsetX()
        {
            return offsetx;
        }

        public override int GetOffsetY()
        {
            return offsety;
        }

        public override void AddOperation(OperationType t, object param1, params object[] param2)
        {
            // Forwards to OperationController. param1 is the main payload and param2 carries any
            // extra values stored with the same history entry.
            OperationController.AddOperationOnHistory(t, param1, param2);
        }

        public override void ReplaceOperation(object param1)
        {
            // Replaces the extra parameters of the entry at OperationController.actualOperation,
            // which is the current position in the history.
            OperationController.ReplaceOtherParams(OperationController.actualOperation, param1);
        }

        public override void SetPendingParams(params object[] pendingParams)
        {
            // Pending parameters are kept in OperationController so that a later history entry can
            // pick them up, as RowColTask does after a resize.
            OperationController.PendingParams = pendingParams;
        }

        public override object[] GetPendingParams()
        {
            return OperationController.PendingParams;
        }

        #endregion

        #region Licenza

        public void Allow(PolicyServerResponse reason)
        {
            // License callbacks can arrive after the activity has started closing, and then they
            // are dropped rather than touching a dying screen.
            if (IsFinishing)
                return;
            Console.WriteLine("Result: " + GetString(Resource.String.allow));
        }

        public void DontAllow(PolicyServerResponse reason)
        {
            if (IsFinishing)
                return;
            Console.WriteLine("Result: " + GetString(Resource.String.dont_allow) + reason);
            // An invalid license shows an alert the user cannot dismiss, and its only outcome is
            // closing the app's activities through DActivityManager.close.
            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertInvalidLicenceTitle), Resources.GetString(Resource.String.alertMsgNoValidLicence), false, (res) =>
            {
                DActivityManager.close();
            }, this);
        }

        public void ApplicationError(string errorCode)
        {
            if (IsFinishing)
                return;
            Console.WriteLine("Result: " + errorCode);
        }

        protected virtual void AskForLic()
        {
            // Starts verification with argument 0. The base StartVerificationBackground is empty,
            // so a check only happens in a subclass that overrides it.
            StartVerificationBackground(0);
        }

        protected virtual void StartVerificationBackground(int s)
        {
        }

        protected virtual void Advertise()
        {
        }

        #endregion

        #region Navigazione

        protected virtual void ToModificaContenuti()
        {
            // The context and the activity that starts the editor both come from
            // GrigliaUtils.parent, not from this instance, and the result comes back with
            // ContentId.
            Intent intent = new Intent((Context)GrigliaUtils.parent, typeof(ModificaContenutiActivity));
            ((Activity)GrigliaUtils.parent).StartActivityForResult(intent, ContentId);
            // Requires a selected cell; modCont_Click checks this before calling. The cell is
            // marked for a first-draw pass for when it is shown again.
            Base.GrigliaUtils.cellaSelezionata.primoDisegno = true;
        }

        protected virtual void ToModificaTestoPredizione()
        {
            Intent intent = new Intent((Context)GrigliaUtils.parent, typeof(TestoActivity));
            // The same text editor is opened, with the "Prediction" flag telling it to edit a
            // prediction cell's text.
            intent.PutExtra("Prediction", true);
            ((Activity)GrigliaUtils.parent).StartActivityForResult(intent, ContentId);
            Base.GrigliaUtils.cellaSelezionata.primoDisegno = true;
        }

        protected virtual void ToSfondo()
        {
            Intent intent = new Intent(this, typeof(SfondoGrigliaActivity));
            StartActivityForResult(intent, SfondoId);
        }

        #endregion

        //dopo il primo layout: carica la griglia, crea i bottoni della cella e collega i gestori
        public void dopoLayoutCreaCella(Bundle bundle, int padre, int mode)
        {
            // Read here because view coordinates are only meaningful once the first layout has
            // run.
            _viewX = grigliaView.GetX();
            _viewY = grigliaView.GetY();

            // Created before loading, because CaricaNellEditor and the later ChangeButtons call
            // expect the cell buttons to exist.
            CreaBottoniCella();

            // A temporary grid named in the saved state wins over the mode. If its temporary copy
            // cannot be read, the editor starts from an empty grid with the default size.
            if (bundle != null && bundle.GetBoolean("GrigliaTmp", false))
            {
                griglia = new Grid();
                griglia.name = bundle.GetString("GrigliaTmpName");
                Grid tmp = griglia.CaricaTmp(this);
                if (tmp != null)
                    CaricaNellEditor(tmp);
                else
                    CaricaNellEditor(null);
            }
            else if (mode == 1)
            {
                // Mode 1 opens an existing grid from
                // <pathBase>/Strutture/<structure>/Griglie/<name>/<name>.dgr. A failed load shows
                // a toast and still goes on with an empty grid, because CaricaNellEditor accepts
                // null.
                Base.GrigliaUtils.pathStrutture = Base.GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura;
                Grid caricata = Grid.Carica(Base.GrigliaUtils.pathStrutture + "/Griglie/" + nome + "/" + nome + ".dgr", this);
                if (caricata == null)
                    Toast.MakeText(this, Resource.String.tMsgErrorLoadingGrid, ToastLength.Short).Show();
                CaricaNellEditor(caricata);
            }
            else if (griglia == null)
                CaricaNellEditor(null);

            nomeGriglia = griglia.name;
            // Undo history starts fresh for each grid loaded into the editor.
            OperationController.Initialize();

            Base.GrigliaUtils.celleSelezionate = new List<CellaView>();
            // Copied notes survive across editor sessions because they live in the static
            // GrigliaUtils. Only the selection and the per-note layouts are rebuilt here.
            if (Base.GrigliaUtils.celleCopiate == null)
                Base.GrigliaUtils.celleCopiate = new List<Appunto>();
            Base.GrigliaUtils.celleCopiateLL = new List<LinearLayout>();
            // The notes strip is cleared and filled again from celleCopiate. With no notes, a
            // single empty note is added, so the strip is never blank.
            contAppunti.RemoveAllViews();
            if (Base.GrigliaUtils.celleCopiate.Count == 0)
                addAppunto(null);
            else
            {
                // addAppunto reads GrigliaUtils.copiata, so it is pointed at each note's view
                // while that note is added, then set back to the cell that was current before.
                CellaView copiata = Base.GrigliaUtils.copiata;
                foreach (Appunto a in Base.GrigliaUtils.celleCopiate)
                {
                    Base.GrigliaUtils.copiata = a.cellaView;
                    addAppunto(a);
                }
                Base.GrigliaUtils.copiata = copiata;
            }

            MostraRigheColonne();

            // The editor always starts in single-selection mode with the cell buttons in their
            // no-selection state, and only then asks for the license.
            Base.GrigliaUtils.state = ModalitàCreaGriglia.NORMALE;
            ChangeButtons(false);
            AskForLic();
        }

        //numero attuale di colonne e di righe della griglia nelle etichette dei bottoni
        void MostraRigheColonne()
        {
            // Shows the current counts from the grid's empty frame, for example "Columns(5)" and
            // "Rows(4)".
            colonne.Text = Resources.GetString(Resource.String.vColumns) + "(" + griglia.grigliaVuota.nColonneAttuali + ")";
            righe.Text = Resources.GetString(Resource.String.vRows) + "(" + griglia.grigliaVuota.nRigheAttuali + ")";
        }

        //rimette nell'editor una griglia letta da file (o una griglia vuota se non c'è)
        void CaricaNellEditor(Grid caricata)
        {
            // Replaces whatever grid was being edited: views are removed and a fresh Grid is
            // built, never the loaded object itself.
            grigliaView.RemoveAllViews();
            griglia = new Grid();
            // Without a loaded grid, the name falls back to the field nome.
            griglia.name = caricata != null ? caricata.name : nome;
            // Row and column counts come from the file only when they are positive. A loaded grid
            // with rows = 0 gets righeIniziali rows instead, and the columns are handled the same
            // way.
            int righeGriglia = caricata != null && caricata.rows > 0 ? caricata.rows : righeIniziali;
            int colonneGriglia = caricata != null && caricata.columns > 0 ? caricata.columns : colonneIniziali;
            griglia.grigliaVuota = new Quadro(righeGriglia, colonneGriglia);
            Base.GrigliaUtils.grigliaViewAttuale = grigliaView;
            // Selection state in GrigliaUtils is reset, so no reference to a view from the
            // previous grid survives.
            Base.GrigliaUtils.celleVuoteSelezionate = new List<CellaVuotaView>();
            Base.GrigliaUtils.cellaAutomatica = false;
            Base.GrigliaUtils.cellaSelezionata = null;
            Base.GrigliaUtils.pathStrutture = Base.GrigliaUtils.pathBase + "/Strutture/" + nomeStruttura;
            // Lays out the empty frame inside the available area, slightly smaller than dimx and
            // dimy.
            griglia.Inizializza(righeGriglia, colonneGriglia, grigliaView, dimx - 20, dimy - 32, this);

            if (caricata != null)
            {
                // Grid-level settings are copied over before the cells, which are then rebuilt one
                // at a time through caricaCella.
                griglia.commands = caricata.commands;
                griglia.ShareInfo = caricata.ShareInfo;
                griglia.backColor = caricata.backColor;
                griglia.pathBackground = caricata.pathBackground;
                griglia.backgroundExtend = caricata.backgroundExtend;
                griglia.backgroundProportion = caricata.backgroundProportion;
                foreach (Cell c in caricata.cells)
                    griglia.caricaCella(c, this);

                grigliaView.backColor1 = new Color(caricata.backColor);
                // The background image is stored relative to the grid's Immagini folder, so the
                // full path is built from the structures path and the grid name.
                if (!string.IsNullOrEmpty(caricata.pathBackground))
                {
                    grigliaView.sfondoPath = Base.GrigliaUtils.pathStrutture + "/Griglie/" + caricata.name + "/Immagini/" + caricata.pathBackground;
                    grigliaView.estendi = caricata.backgroundExtend;
                    grigliaView.mantieniProporzioni = caricata.backgroundProportion;
                }
                // Prediction cells are re-ordered only when the loaded grid has at least one.
                if (griglia.GetOnlyPredictionCells().Length > 0)
                    OrderPredictionCells();
            }
            GrigliaUtils.shareInfoOfGrid = griglia.ShareInfo;
            // A grid without share info gets a new record stamped with the current time. The same
            // object is kept both in GrigliaUtils and on the grid, so salva_Click writes it back.
            if (GrigliaUtils.shareInfoOfGrid == null)
            {
                GrigliaUtils.shareInfoOfGrid = new ShareInfo();
                GrigliaUtils.shareInfoOfGrid.Created(DateTime.Now);
                griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            }
            // Forces a full first draw of the grid view with the new content.
            grigliaView.primoDisegno = true;
            grigliaView.refresh(true);
        }

        //i bottoni della cella selezionata stanno sotto quelli della griglia, ognuno in un suo RelativeLayout
        void CreaBottoniCella()
        {
            // The cell buttons take their size from the create-cell button, so both rows of
            // buttons line up.
            int altezza = creaCella.LayoutParameters.Height;
            int larghezza = creaCella.LayoutParameters.Width;

            tipo = NuovoBottoneCella(Resource.String.btnSetType, larghezza, altezza);
            stile = NuovoBottoneCella(Resource.String.btnEditShape, larghezza, altezza);
            modifica = NuovoBottoneCella(Resource.String.btnEditSize, larghezza, altezza);
            elimina = NuovoBottoneCella(Resource.String.btnDelete, larghezza, altezza);
            modCont = NuovoBottoneCella(Resource.String.btnEditContents, larghezza, altezza);
            opzioni = NuovoBottoneCella(Resource.String.btnOptions, larghezza, altezza);

            // Each handler is wired through a lambda that drops the event arguments, because the
            // handlers take none.
            tipo.Click += (sender, args) => tipo_Click();
            stile.Click += (sender, args) => stile_Click();
            modifica.Click += (sender, args) => modifica_Click();
            elimina.Click += (sender, args) => elimina_Click();
            modCont.Click += (sender, args) => modCont_Click();
            // The options popup is sized from the create-cell button's current layout width and
            // height, read when it is clicked.
            opzioni.Click += (sender, args) => ShowOptionsPopup(creaCella.LayoutParameters.Width, creaCella.LayoutParameters.Height, this);
            // Copy and cut share one handler, and the flag says whether the cell is removed after
            // it is copied.
            copia.Click += (sender, args) => copia_Click(false);
            taglia.Click += (sender, args) => copia_Click(true);
        }

        Button NuovoBottoneCella(int testo, int larghezza, int altezza)
        {
            RelativeLayout contenitore = new RelativeLayout(this);
            // Each button sits in its own RelativeLayout inside line_btn. The container starts
            // Gone, so the cell buttons stay hidden until something makes them visible.
            contenitore.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            Button b = new Button(this);
            // A width that is not a positive pixel count, such as MatchParent or WrapContent (both
            // negative in Android), is turned into MatchParent. The height is used as given.
            b.LayoutParameters = new RelativeLayout.LayoutParams(larghezza > 0 ? larghezza : ViewGroup.LayoutParams.MatchParent, altezza);
            b.Text = Resources.GetString(testo);
            b.SetBackgroundResource(Resource.Drawable.buttondialog);
            DialogUtils.initializeButtonFont(b, DialogUtils.dm.WidthPixels);
            contenitore.AddView(b);
            contenitore.Visibility = ViewStates.Gone;
            line_btn.AddView(contenitore);
            return b;
        }

        #region Gestori dei bottoni della griglia

        void selezioneMultipla_Click(ImageView img, TextView lbl)
        {
            // Switching modes always clears the current selection first, so no cells selected in
            // one mode carry over into the other.
            DeselezionaTutto();
            if (Base.GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle)
            {
                // The icon and label show the mode the button switches to next, not the current
                // one.
                Base.GrigliaUtils.state = ModalitàCreaGriglia.PiuCelle;
                img.SetImageResource(Resource.Drawable.selezioneSingola);
                lbl.Text = Resources.GetString(Resource.String.lblSingleSel);
            }
            else
            {
                Base.GrigliaUtils.state = ModalitàCreaGriglia.NORMALE;
                img.SetImageResource(Resource.Drawable.selezioneMultipla2);
                lbl.Text = Resources.GetString(Resource.String.lblMultiSel);
            }
            ChangeButtons(false);
        }

        void selezionaTutto_Click(ImageView img, TextView lbl)
        {
            // Does nothing on a grid without cells, so viewCelle[0] below always exists.
            if (griglia.viewCelle.Count == 0)
                return;
            // When every cell is already selected, the button works as "deselect all".
            if (Base.GrigliaUtils.celleSelezionate.Count == griglia.viewCelle.Count)
            {
                DeselezionaTutto();
                ChangeButtons(false);
                return;
            }
            // Selecting all forces multi-selection mode and updates the toggle's icon and label to
            // match.
            if (Base.GrigliaUtils.state != ModalitàCreaGriglia.PiuCelle)
            {
                Base.GrigliaUtils.state = ModalitàCreaGriglia.PiuCelle;
                img.SetImageResource(Resource.Drawable.selezioneSingola);
                lbl.Text = Resources.GetString(Resource.String.lblSingleSel);
            }
            // Any single selection is cleared before the whole list is marked, so no cell is left
            // with a stale state.
            if (Base.GrigliaUtils.cellaSelezionata != null)
            {
                Base.GrigliaUtils.cellaSelezionata.Selected = false;
                Base.GrigliaUtils.cellaSelezionata = null;
            }
            Base.GrigliaUtils.celleSelezionate = new List<CellaView>(griglia.viewCelle);
            foreach (CellaView c in griglia.viewCelle)
            {
                c.Selected = true;
                c.Invalidate();
            }
            // The first cell becomes the current cell, so handlers that need a single
            // cellaSelezionata still find one.
            Base.GrigliaUtils.cellaSelezionata = griglia.viewCelle[0];
            ChangeButtons(true);
        }

        void DeselezionaTutto()
        {
            foreach (CellaView c in griglia.viewCelle)
            {
                // Only cells that were selected are redrawn, so the number of invalidations stays
                // small.
                if (c.Selected)
                {
                    c.Selected = false;
                    c.Invalidate();
                }
            }
            // Replaced with a new list rather than cleared, so any other holder of the old list
            // keeps its contents.
            Base.GrigliaUtils.celleSelezionate = new List<CellaView>();
            Base.GrigliaUtils.cellaSelezionata = null;
        }

        void rinomina_Click()
        {
            RenamePopup p = new RenamePopup(this, Resources.GetString(Resource.String.popupTitleGridName), Resources.GetString(Resource.String.popupBtnRename), true, griglia.name, (nuovonome, popup) =>
            {
                // An empty or badly formed name shows an alert and returns before the popup is
                // dismissed, so the user can correct the name.
                if (string.IsNullOrEmpty(nuovonome) || !RegularExpressionUtils.IsValidGridNameString(nuovonome))
                {
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgInvalidGridName), false, (res) => { }, this);
                    return;
                }
                // An unchanged name just closes the popup.
                if (nuovonome == griglia.name)
                {
                    popup.Cancel();
                    popup.Dismiss();
                    return;
                }
                // Refuses a name already used by a grid folder in the same structure.
                if (Directory.Exists(Base.GrigliaUtils.pathStrutture + "/Griglie/" + nuovonome))
                {
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgGridAlreadyExists), false, (res) => { }, this);
                    return;
                }
                try
                {
                    string vecchio = griglia.name;
                    // The folder is renamed on disk only when the old grid folder exists. A grid
                    // that has never been saved is renamed in memory only.
                    if (Directory.Exists(Base.GrigliaUtils.pathStrutture + "/Griglie/" + vecchio))
                        DialogUtils.rinominaGriglia(Base.GrigliaUtils.pathStrutture, vecchio, nuovonome, true);
                    // All three name fields are updated together, because saving uses nome and the
                    // rest of the editor reads griglia.name and nomeGriglia.
                    griglia.name = nuovonome;
                    nome = nuovonome;
                    nomeGriglia = nuovonome;
                    rinominata = true;
                    Toast.MakeText(this, Resource.String.tMsgGridRenamed, ToastLength.Short).Show();
                }
                catch (Exception e)
                {
                    // A failed rename is logged and reported, and the names stay as they were
                    // because the assignments come after the disk rename.
                    DialogUtils.SaveError("GrigliaActivity rinomina_Click", e.Message);
                    DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgImpossibleRenameGrid), false, (res) => { }, this);
                }
                popup.Cancel();
                popup.Dismiss();
            });
            p.Show();
        }

        void appuntiIndietro_Click()
        {
            // Moves to the previous note and stops at index 0.
            if (Base.GrigliaUtils.copiataAttuale > 0)
                setCorrentNote(Base.GrigliaUtils.copiataAttuale - 1);
        }

        void appuntiAvanti_Click()
        {
            // Moves to the next note and stops at the last entry of celleCopiateLL.
            if (Base.GrigliaUtils.copiataAttuale < Base.GrigliaUtils.celleCopiateLL.Count - 1)
                setCorrentNote(Base.GrigliaUtils.copiataAttuale + 1);
        }

        void celleAppunti_Touch(View.TouchEventArgs args)
        {
            // The event is left unhandled, so the scroll view still scrolls normally.
            args.Handled = false;
            if (args.Event.Action == MotionEventActions.Up && Base.GrigliaUtils.celleCopiateLL.Count > 0)
            {
                int larghezza = celleAppunti.LayoutParameters.Width;
                // On finger up, the index of the note nearest the centre is computed after the
                // touch is processed. With a width of 200 and ScrollX 350, (350 + 100) / 200 = 2,
                // so the third note becomes current. A width of zero or less is skipped, which
                // avoids a division by zero.
                if (larghezza > 0)
                    celleAppunti.Post(() => setCorrentNote((celleAppunti.ScrollX + larghezza / 2) / larghezza));
            }
        }

        void copia_Click(bool taglia)
        {
            if (Base.GrigliaUtils.cellaSelezionata == null)
            {
                Toast.MakeText(this, Resource.String.tMsgNoCellSelected, ToastLength.Short).Show();
                return;
            }
            Appunto appunto = new Appunto();
            // A new note's id is one more than the last note's id, or 0 for the first note. With
            // ids 0, 1 and 4 the new id is 5.
            appunto.id = Base.GrigliaUtils.celleCopiate.Count == 0 ? 0 : Base.GrigliaUtils.celleCopiate[Base.GrigliaUtils.celleCopiate.Count - 1].id + 1;
            appunto.cellaView = Base.GrigliaUtils.cellaSelezionata;
            Base.GrigliaUtils.copiata = Base.GrigliaUtils.cellaSelezionata;
            Base.GrigliaUtils.celleCopiate.Add(appunto);
            addAppunto(appunto);
            // After addAppunto, the note and copiata point at the first child of the last note
            // layout in celleCopiateLL rather than at the grid cell, so a later cut or change to
            // the grid cell does not alter the note.
            appunto.cellaView = Base.GrigliaUtils.copiata = (CellaView)Base.GrigliaUtils.celleCopiateLL[Base.GrigliaUtils.celleCopiateLL.Count - 1].GetChildAt(0);
            if (taglia)
            {
                // The cut cell is recorded in the history before it is deleted, while it can still
                // be serialised.
                OperationController.AddOperationOnHistory(OperationType.ELIMINATO_CELLA, new List<Cell>() { Base.GrigliaUtils.cellaSelezionata.toSerializable() });
                griglia.eliminaCella(this);
                Toast.MakeText(this, Resource.String.tMsgCellCutted, ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, Resource.String.tMsgCellCopied, ToastLength.Short).Show();
                ChangeButtons(true);
            }
            // Once something has been copied, the paste button is shown.
            incollaCella.Visibility = ViewStates.Visible;
        }

        void incollaCella_Click()
        {
            if (Base.GrigliaUtils.copiata == null)
                return;
            griglia.incollaForma(this);
            // The pasted shape occupies the selected empty boxes, so that selection is cleared
            // afterwards.
            Base.GrigliaUtils.celleVuoteSelezionate.Clear();
        }

        void incollaContenuti_Click()
        {
            if (Base.GrigliaUtils.copiata == null || Base.GrigliaUtils.cellaSelezionata == null)
                return;
            // The target's state is snapshotted before the paste, so undo can restore its old
            // contents.
            Cell prima = Base.GrigliaUtils.cellaSelezionata.toSerializable();
            griglia.incollaContenuto(this);
            OperationController.AddOperationOnHistory(OperationType.MODIFICA_CONTENUTI_CELLA, new List<Cell>() { prima });
        }

        async void colonnaPiu_Click()
        {
            // Column buttons pass the height dimy and the offset scostx. Row buttons below pass
            // the width dimx and scosty. The op codes follow RowColTask: 0 and 1 add or remove a
            // column, 2 and 3 add or remove a row.
            await new RowColTask(0, dimy, scostx, griglia, true, false).Execute();
        }

        async void colonnaMeno_Click()
        {
            await new RowColTask(1, dimy, scostx, griglia, true, false).Execute();
        }

        async void rigaPiu_Click()
        {
            await new RowColTask(2, dimx, scosty, griglia, true, false).Execute();
        }

        async void rigaMeno_Click()
        {
            await new RowColTask(3, dimx, scosty, griglia, true, false).Execute();
        }

        void creaCella_Click()
        {
            // Creating by hand is blocked while automatic creation is on.
            if (Base.GrigliaUtils.cellaAutomatica)
            {
                Toast.MakeText(this, Resource.String.tMsgNoAutoCellCreateModeOn, ToastLength.Short).Show();
                return;
            }
            // In resize mode the button confirms the new size of the cell being edited. Only a
            // successful resize returns to normal mode and re-enables the resize button.
            if (Base.GrigliaUtils.state == ModalitàCreaGriglia.ModificaDimensioniCella)
            {
                if (griglia.CreaCellaModifica(this))
                {
                    Base.GrigliaUtils.state = ModalitàCreaGriglia.NORMALE;
                    ChangeEditDimButton(true);
                }
            }
            else
                griglia.CreaCella_Click(this);
            ChangeButtons(false);
        }

        void creaCellaAutomatica_Click()
        {
            // Turning automatic mode on clears the selection and disables the manual create
            // button. Turning it off enables the button again and clears the automatic marker left
            // on griglia.primoZero.
            if (!Base.GrigliaUtils.cellaAutomatica)
            {
                DeselezionaTutto();
                Base.GrigliaUtils.cellaAutomatica = true;
                creaCellaAut.SetBackgroundResource(Resource.Drawable.buttondialogdisallowed);
                creaCella.Clickable = false;
                creaCella.SetTextColor(Color.Gray);
            }
            else
            {
                Base.GrigliaUtils.cellaAutomatica = false;
                creaCellaAut.SetBackgroundResource(Resource.Drawable.buttondialog);
                creaCella.Clickable = true;
                creaCella.SetTextColor(Color.Black);
                if (griglia.primoZero != null)
                {
                    griglia.primoZero.automatica = false;
                    griglia.primoZero.Invalidate();
                    griglia.primoZero = null;
                }
            }
        }

        void caricaSfondo_Click()
        {
            ToSfondo();
        }

        void comandi_Click()
        {
            Intent intent = new Intent(this, typeof(ComandiActivity));
            // Tells the commands screen that it was opened for the grid rather than for a cell.
            intent.PutExtra("From", (int)TipoComandi.Griglia);
            StartActivityForResult(intent, ComandiId);
        }

        void reset_Click()
        {
            if (Base.GrigliaUtils.cellaSelezionata != null)
            {
                List<Cell> prima = new List<Cell>();
                // In multi-selection mode with cells selected, all of them are reset; otherwise
                // only the current cell is. Every snapshot goes into one history entry, so a
                // single undo restores all of them.
                List<CellaView> daAzzerare = Base.GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && Base.GrigliaUtils.celleSelezionate.Count > 0
                    ? new List<CellaView>(Base.GrigliaUtils.celleSelezionate) : new List<CellaView>() { Base.GrigliaUtils.cellaSelezionata };
                foreach (CellaView c in daAzzerare)
                {
                    prima.Add(c.toSerializable());
                    c.Reset();
                    c.primoDisegno = true;
                    c.Invalidate();
                }
                OperationController.AddOperationOnHistory(OperationType.MODIFICA_CONTENUTI_CELLA, prima);
                Toast.MakeText(this, daAzzerare.Count > 1 ? Resource.String.tMsgCellsResetted : Resource.String.tMsgCellResetted, ToastLength.Short).Show();
            }
            else
            {
                // With no cell selected, the whole grid is reset after confirmation: the grid is
                // recorded in the history, rebuilt with the initial row and column counts, and the
                // labels are updated.
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgResetGrid), true, (res) =>
                {
                    if (res == Result.Ok)
                    {
                        OperationController.AddOperationOnHistory(OperationType.RESET_GRIGLIA, griglia);
                        arrangeGrid(grigliaView, righeIniziali, colonneIniziali);
                        MostraRigheColonne();
                    }
                }, this);
            }
        }

        //salva la griglia con la sua anteprima e torna a chi l'ha aperta
        void salva_Click(int padre, int mode)
        {
            // An empty grid is never saved.
            if (griglia.viewCelle.Count == 0)
            {
                Toast.MakeText(this, Resource.String.tMsgNothingToSave, ToastLength.Short).Show();
                return;
            }
            // The current name, background colour, share info and size are copied onto the grid
            // just before writing, so the file matches what the editor shows.
            griglia.name = nome;
            griglia.backColor = Base.GrigliaUtils.grigliaViewAttuale.backColor1.ToArgb();
            griglia.ShareInfo = GrigliaUtils.shareInfoOfGrid;
            griglia.rows = griglia.grigliaVuota.nRigheAttuali;
            griglia.columns = griglia.grigliaVuota.nColonneAttuali;
            // On success the temporary files are deleted and the caller receives the .dgr path and
            // the rename flag. This activity is then removed from DActivityManager and closed. On
            // failure the editor stays open.
            if (griglia.Salva(true))
            {
                griglia.EliminaFileTemporanei();
                Toast.MakeText(this, Resource.String.tMsgSaveSuccess, ToastLength.Short).Show();
                Intent result = new Intent();
                result.PutExtra("PathXML", Base.GrigliaUtils.pathStrutture + "/Griglie/" + griglia.name + "/" + griglia.name + ".dgr");
                result.PutExtra("Renamed", rinominata);
                SetResult(Result.Ok, result);
                DActivityManager.removeActivity();
                Finish();
            }
            else
                Toast.MakeText(this, Resource.String.tMsgSaveFailed, ToastLength.Short).Show();
        }

        //torna indietro senza salvare
        void indietro_Click(int padre, int mode)
        {
            // Leaving without saving asks for confirmation. The result is Canceled but still
            // carries "Renamed", because a rename has already changed the folder on disk.
            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgNoEditSaved), true, (res) =>
            {
                if (res == Result.Ok)
                {
                    Intent result = new Intent();
                    result.PutExtra("Renamed", rinominata);
                    SetResult(Result.Canceled, result);
                    DActivityManager.removeActivity();
                    Finish();
                }
            }, this);
        }

        void chiudi_Click(int padre, int mode)
        {
            // After confirmation, DActivityManager.close is called rather than only finishing this
            // screen.
            DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertExitTitle), Resources.GetString(Resource.String.alertMsgExit), true, (res) =>
            {
                if (res == Result.Ok)
                    DActivityManager.close();
            }, this);
        }

        #endregion

        #region Gestori dei bottoni della cella

        void tipo_Click()
        {
            // Setting the type works on one cell only, so it is refused when more than one cell is
            // selected.
            if (Base.GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && Base.GrigliaUtils.celleSelezionate.Count > 1)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgCantTypedMoreCell), false, (res) => { }, this);
                return;
            }
            ShowSceltaBanco();
        }

        void stile_Click()
        {
            new EditShapePopup(this).Show();
        }

        void modifica_Click()
        {
            // Resizing is refused when several cells are selected and does nothing with none.
            // Otherwise the editor enters resize mode and disables its own button until
            // creaCella_Click confirms.
            if (Base.GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && Base.GrigliaUtils.celleSelezionate.Count > 1)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgCantResizeMoreCell), false, (res) => { }, this);
                return;
            }
            if (Base.GrigliaUtils.cellaSelezionata == null)
                return;
            griglia.modificaCellaCorr(this);
            Base.GrigliaUtils.state = ModalitàCreaGriglia.ModificaDimensioniCella;
            ChangeEditDimButton(false);
        }

        void elimina_Click()
        {
            // Deletes the multi-selection when one exists, and otherwise the single current cell.
            // With neither, it returns without touching the history.
            List<CellaView> daEliminare = Base.GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && Base.GrigliaUtils.celleSelezionate.Count > 0
                ? new List<CellaView>(Base.GrigliaUtils.celleSelezionate) : new List<CellaView>();
            if (daEliminare.Count == 0 && Base.GrigliaUtils.cellaSelezionata != null)
                daEliminare.Add(Base.GrigliaUtils.cellaSelezionata);
            if (daEliminare.Count == 0)
                return;
            List<Cell> eliminate = new List<Cell>();
            bool predizione = false;
            foreach (CellaView c in daEliminare)
            {
                eliminate.Add(c.toSerializable());
                if (c.tipo == TipoCella.Predizione)
                    predizione = true;
            }
            // All deleted cells are serialised into one history entry before any view is removed,
            // so a single undo brings them all back.
            OperationController.AddOperationOnHistory(OperationType.ELIMINATO_CELLA, eliminate);
            // Cells are deleted from the highest ID to the lowest. eliminaCella acts on
            // cellaSelezionata, so each cell is made current in turn.
            daEliminare.Sort((a, b) => b.ID.CompareTo(a.ID));
            foreach (CellaView c in daEliminare)
            {
                Base.GrigliaUtils.cellaSelezionata = c;
                griglia.eliminaCella(this);
            }
            // Selection is cleared because its views have just been deleted, and prediction cells
            // are re-ordered only if one of them was removed.
            Base.GrigliaUtils.celleSelezionate = new List<CellaView>();
            Base.GrigliaUtils.cellaSelezionata = null;
            if (predizione)
                OrderPredictionCells();
            ChangeButtons(false);
        }

        void modCont_Click()
        {
            if (Base.GrigliaUtils.state == ModalitàCreaGriglia.PiuCelle && Base.GrigliaUtils.celleSelezionate.Count > 1)
            {
                DialogUtils.UndismissableAlert(Resources.GetString(Resource.String.alertGenericTitle), Resources.GetString(Resource.String.alertMsgCantEditContentsMoreCell), false, (res) => { }, this);
                return;
            }
            if (Base.GrigliaUtils.cellaSelezionata == null)
                return;
            // Prediction cells open the text editor in prediction mode, and other cells open the
            // content editor.
            if (Base.GrigliaUtils.cellaSelezionata.tipo == TipoCella.Predizione)
                ToModificaTestoPredizione();
            else
                ToModificaContenuti();
        }

        #endregion

        /// <summary>
        /// Aggiunge o toglie una riga o una colonna della griglia in modifica.
        /// op: 0 aggiunge una colonna, 1 toglie una colonna, 2 aggiunge una riga, 3 toglie una riga.
        /// Nell'annulla le stesse operazioni vanno al contrario.
        /// </summary>
        public class RowColTask
        {
            /// <summary>
            /// op is 0..3 as described above; dim and scost are the dimension and offset passed on
            /// to the grid's resize call.
            /// </summary>
            int op;
            int dim;
            float scost;
            Grid griglia;
            /// <summary>
            /// salvaInCronologia records the change as a new history entry. annulla marks a run
            /// made during undo, which inverts the operation.
            /// </summary>
            bool salvaInCronologia;
            bool annulla;

            public RowColTask(int op, int dim, float scost, Grid griglia, bool salvaInCronologia, bool annulla)
            {
                this.op = op;
                this.dim = dim;
                this.scost = scost;
                this.griglia = griglia;
                this.salvaInCronologia = salvaInCronologia;
                this.annulla = annulla;
            }

            public async Task Execute()
            {
                // Even op codes add and odd ones remove, and annulla flips that. For example, op 0
                // adds a column, but op 0 with annulla removes one, and op 1 with annulla adds
                // one.
                bool aggiunge = (op % 2 == 0) != annulla;
                bool colonne = op < 2;
                // The marker stored in the history is the current Y for columns and the current X
                // for rows, read before the resize can change it.
                int marcatore = colonne ? Base.GrigliaUtils.currY : Base.GrigliaUtils.currX;
                bool fatto;
                if (colonne)
                    fatto = await griglia.resizey(aggiunge, dim, scost, annulla, (Context)GrigliaUtils.parent);
                else
                    fatto = await griglia.resizex(aggiunge, dim, scost, annulla, (Context)GrigliaUtils.parent);

                // Only a resize that succeeded is recorded. The entry type is chosen from op alone
                // and stores the marker with the pending params that the resize may have set.
                if (salvaInCronologia && fatto)
                {
                    OperationType t;
                    switch (op)
                    {
                        case 0: t = OperationType.AGG_RIGA_BEFORE; break;
                        case 1: t = OperationType.AGG_COL_BEFORE; break;
                        case 2: t = OperationType.AGG_RIGA_AFTER; break;
                        default: t = OperationType.AGG_COL_AFTER; break;
                    }
                    OperationController.AddOperationOnHistory(t, marcatore, OperationController.PendingParams);
                }

                // While undoing, the history cursor moves back one step. A run that is neither
                // undo nor recorded, such as a redo, moves it forward. A recorded run leaves the
                // cursor to AddOperationOnHistory.
                if (annulla)
                    OperationController.actualOperation--;
                else if (!salvaInCronologia)
                    OperationController.actualOperation++;

                // The row and column labels are refreshed through the parent activity, and only
                // when its buttons exist.
                GrigliaActivity a = GrigliaUtils.parent;
                if (a != null && a.colonne != null)
                    a.MostraRigheColonne();
            }
        }
    }
}
