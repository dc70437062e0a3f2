/*
 * Keeps one grid's layout model and runs its editing on Android. Runtime CellaView views sit over
 * a Quadro of CellaVuotaView squares held in grigliaVuota, and each view covers the rectangle from
 * its Primo square to its Ultimo square. The serializable cells list and the commands list carry
 * what is written to disk. Inizializza must run after grigliaVuota is assigned. It wires handlers
 * that either paint a selection by dragging or, in automatic mode, turn two tapped corners into a
 * cell through CreaCella and NuovaCella. resizey and resizex insert or remove a column or row
 * after the marker index kept in GrigliaUtils, spread the rounding remainder over the squares,
 * shift or stretch existing cells, and pass undo data through the parent's pending parameters.
 * Saving rebuilds cells from viewCelle, rewrites the link files and serializes the whole object
 * encrypted with CELLTYPES; loading reverses these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using System.Xml.Serialization;
using System.IO;
using Android.Content;
using Android.Graphics;
using System.Xml;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Android.App;
using Exception = System.Exception;
using Console = System.Console;
using Path = System.IO.Path;

namespace Base
{
    /// <summary>
    /// Griglia.
    /// </summary>
    [Serializable]
    public class Grid : Java.Lang.Object, Java.IO.ISerializable
    {
        #region Variabili e proprietà della classe

        /// <summary>
        /// Informazioni sulla condivisioni.
        /// </summary>
        public ShareInfo ShareInfo;

        /// <summary>
        /// Griglia vuota di partenza.
        /// </summary>
        [XmlIgnore]
        public Quadro grigliaVuota;

        /// <summary>
        /// Contiene le viste delle celle da visualizzare in questa griglia.
        /// </summary>
        [XmlIgnore]
        public List<CellaView> viewCelle = new List<CellaView>();

        /// <summary>
        /// Contiene le definizioni di presentazione per ogni cella.
        /// </summary>
        public List<Cell> cells = new List<Cell>();

        /// <summary>
        /// Contiene gli eventuali comandi per passare alla successiva o precedente griglia.
        /// </summary>
        public List<Command> commands = new List<Command>();

        /// <summary>
        /// Puntatore all'ultimo zero della griglia.
        /// </summary>
        [XmlIgnore]
        public CellaVuotaView ultimoZero;

        /// <summary>
        /// Puntatore al primo zero della griglia.
        /// </summary>
        [XmlIgnore]
        public CellaVuotaView primoZero;

        /// <summary>
        /// Numero di righe della griglia.
        /// </summary>
        public int rows = 10;

        /// <summary>
        /// Numero di colonne della griglia.
        /// </summary>
        public int columns = 16;

        /// <summary>
        /// Nome della griglia.
        /// </summary>
        public string name = "";

        /// <summary>
        /// Path del background della griglia.
        /// </summary>
        public string pathBackground = "";

        /// <summary>
        /// Se e' vero lo sfondo si adatta alla griglia scalandolo.
        /// </summary>
        public bool backgroundExtend = false;

        /// <summary>
        /// Se lo sfondo e' una animazione gif, se e' false viene
        /// considerata gif ma non sara' animata, solo mostrata.
        /// </summary>
        public bool backgroundAnimated = false;

        /// <summary>
        /// Se lo sfondo di questa griglia deve mantenere le proporzioni
        /// di larghezza o altezza senza stare attaccato ai bordi.
        /// Esempio se la cella e' più larga, lo sfondo prende come larghezza
        /// la cella e come altezza lascia uno spazio (trasparente).
        /// </summary>
        public bool backgroundProportion = false;

        /// <summary>
        /// Colore di sfondo della griglia.
        /// </summary>
        public Int32 backColor = Color.White.ToArgb();

        /// <summary>
        /// Contesto dell'applicazione.
        /// </summary>
        [XmlIgnore]
        public Context ctx;

        /// <summary>
        /// Finestra di attesa.
        /// </summary>
        [XmlIgnore]
        public ProgressDialog pd;

        /// <summary>
        /// Verifica se il banco passato come argomento è contenuto nella griglia.
        /// </summary>
        /// <param name="tipo">tipo di banco</param>
        /// <returns>vero se il tipo di banco è contenuto nella griglia.</returns>
        public bool BancoPresente(TipoCella tipo)
        {
            // Checks the runtime views in viewCelle, not the serialized cells list, and matches
            // the requested type by family. BancoMultimedia matches only BancoMultimedia and
            // LiveView matches only LiveView. BancoTesto, BancoSimboli and BancoCalcoli count as
            // one family, so a grid holding a TextBench view reports true when asked about
            // BancoCalcoli. Any other requested type falls through every block to false.
            if (tipo == TipoCella.BancoMultimedia)
            {
                foreach (var c in viewCelle)
                {
                    if (c.tipo == TipoCella.BancoMultimedia)
                        return true;
                }
            }
            if (tipo == TipoCella.LiveView)
            {
                foreach (var c in viewCelle)
                {
                    if (c.tipo == TipoCella.LiveView)
                        return true;
                }
            }
            if (tipo == TipoCella.BancoTesto || tipo == TipoCella.BancoSimboli ||
                tipo == TipoCella.BancoCalcoli)
            {
                foreach (var c in viewCelle)
                {
                    if (c.tipo == TipoCella.BancoTesto || c.tipo == TipoCella.BancoSimboli
                        || c.tipo == TipoCella.BancoCalcoli)
                        return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Se questo vettore contiene tutte le classi passate contiene anche le
        /// sottoclassi di Cell e permette la serializzazione del vettore di celle.
        /// </summary>
        public static readonly Type[] CELLTYPES = { typeof(PredictionCell), typeof(LiveView), 
						typeof(Normal), typeof(SheetBench), typeof(TextBench), typeof(SymbolBench),
						typeof(CalcBench), typeof(MediaBench)};
        
        /// <summary>
        /// Costruttore vuoto.
        /// </summary>
        public Grid()
        {
            // Runtime-only state starts empty. grigliaVuota stays null until a caller assigns it,
            // and Inizializza needs it assigned. Both corner pointers for automatic cell creation
            // start unset, so the first automatic click is taken as a first corner.
            viewCelle = new List<CellaView>();
            grigliaVuota = null;
            primoZero = null;
            ultimoZero = null;
        }

        /// <summary>
        /// Inizializza la griglia corrente creando la griglia vuota e i
        /// suoi listener.
        /// </summary>
        /// <param name="row"> è il numero di righe attuali. </param>
        /// <param name="col"> è il numero di colonne attuali. </param>
        /// <param name="cont"> è il container della griglia vuota. </param>
        /// <param name="dimx"> è la dimensione max lungo l'asse x. </param>
        /// <param name="dimy"> è la dimensione max lungo l'asse y. </param>
        /// <param name="ctx"> context dell'app. </param>
        public void Inizializza(int row, int col, RelativeLayout cont, int dimx, int dimy, Context ctx)
        {
            pd = new ProgressDialog(ctx);

            // initialize is called on grigliaVuota before anything else reads it, because it
            // builds the squares that the loop below wires. A null grigliaVuota makes this line
            // throw.
            grigliaVuota.initialize(row, col, cont, dimx, dimy, ctx);

            // ctx is stored on the instance for later use. The handlers below capture the ctx
            // parameter directly and do not read this field.
            this.ctx = ctx;
            // Every non-null square gets one click handler and one touch handler. resizey and
            // resizex attach the same pair to the squares they create, so a change to either
            // handler must be repeated in all three places.
            foreach (CellaVuotaView cell in grigliaVuota.griglia)
            {
                if (cell != null)
                {
                    //[listener] definizione del “OnItemClickListener”
                    cell.Click += delegate (object sender, EventArgs e)
                    {
                        // onClick runs on every click, in both modes, before the automatic-mode
                        // corner logic is considered.
                        cell.onClick();
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            // automatica marks the square as a pending corner. It is cleared and
                            // the square redrawn once the pair of corners has been used.
                            cell.automatica = true;
                            // The first automatic click stores primoZero. The second stores
                            // ultimoZero and at once builds a cell spanning the two squares, in
                            // click order as top-left and bottom-right.
                            if (primoZero == null)
                                primoZero = cell;
                            else if (ultimoZero == null)
                            {
                                ultimoZero = cell;
                                // automatica is passed as true and incolla as false, so CreaCella
                                // records an automatic-creation operation and pastes nothing. Its
                                // boolean result is not used.
                                var r = CreaCella(primoZero, ultimoZero, true, ctx, false);
                                primoZero.automatica = false;
                                ultimoZero.automatica = false;
                                primoZero.Invalidate();
                                ultimoZero.Invalidate();
                                // Both pointers are reset whatever CreaCella managed to build, so
                                // the next automatic click always starts a new pair.
                                primoZero = null;
                                ultimoZero = null;
                            }
                        }
                    };
                    //selezione di zeri
                    cell.Touch += (sender, e) =>
                    {
                        // In automatic mode only the Down event matters: it becomes a click
                        // through PerformClick, so the corner logic runs once per touch. Move and
                        // Up are ignored in this mode.
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            var act = e.Event.Action;
                            if (act == MotionEventActions.Down)
                            {
                                cell.PerformClick();
                            }
                        }
                        else
                        {
                            switch (e.Event.Action)
                            {
                                // Down fixes the drag origin and the paint mode. The origin is the
                                // raw screen point minus the parent's offsets, minus twice the
                                // container's X horizontally and minus the square's height
                                // vertically. Later Move events keep arriving at the square that
                                // received Down, so their GetX and GetY are relative to that
                                // square. seleziona becomes true when the starting square was
                                // unselected, so the drag selects, and false when it was selected,
                                // so the drag deselects.
                                case MotionEventActions.Down:
                                    //salvo il punto di 'down'
                                    GrigliaUtils.downPointX = e.Event.RawX - GrigliaUtils.parent.GetOffsetX() - cont.GetX()*2;
                                    GrigliaUtils.downPointY = e.Event.RawY - GrigliaUtils.parent.GetOffsetY() - cell.Height;

                                    //attivo il drag and paint sulla griglia in base al primo click
                                    if (cell.Selected)
                                        GrigliaUtils.seleziona = false;
                                    else
                                        GrigliaUtils.seleziona = true;

                                    //salvo la cella corrente come LastSelected
                                    if (cell != GrigliaUtils.lastSelected)
                                    {
                                        // lastSelected remembers the square most recently painted.
                                        // Move skips that square, so it is not toggled again while
                                        // the finger stays inside it.
                                        GrigliaUtils.lastSelected = cell;
                                    }
                                    //faccio il primo disegno della cella singola
                                    cell.onClick();
                                    break;
                                // Move handles at most one square per event. If no square was
                                // painted yet, the touched square becomes lastSelected. The loop
                                // then takes the first other square whose bounds contain the point
                                // and makes it lastSelected. onClick runs on it only when it is
                                // visible and its Selected differs from seleziona, so every
                                // crossed square is pushed toward the one state chosen at Down.
                                case MotionEventActions.Move:

                                    //controllo se il valore di LastSelected e' settato e' fittizio
                                    if(GrigliaUtils.lastSelected == null)
                                        GrigliaUtils.lastSelected = cell;

                                    //prendo i punti delle celle attuali toccate
                                    int x = (int) (GrigliaUtils.downPointX + e.Event.GetX());
                                    // Both sums are truncated to int. For example, an origin of
                                    // 100.6 plus a local X of 45.7 gives 146, which is then
                                    // compared with each square's Left and Right.
                                    int y = (int) (GrigliaUtils.downPointY + e.Event.GetY());

                                    foreach (CellaVuotaView grigliaCell in grigliaVuota.griglia)
                                    {
                                        if (grigliaCell != null
                                            && grigliaCell != GrigliaUtils.lastSelected)
                                        {
                                            // Bounds are inclusive on every side, so a point on an
                                            // edge shared by two squares matches whichever square
                                            // the loop over griglia reaches first.
                                            if (x >= grigliaCell.Left && y >= grigliaCell.Top
                                                && x <= grigliaCell.Right && y <= grigliaCell.Bottom)
                                            {
                                                //a questo punto ho trovato la cella trascinata dal mouse
                                                GrigliaUtils.lastSelected = grigliaCell;
                                                // X and Y here are the column and row indices stored
                                                // on the square, the same ones used to index
                                                // griglia, not pixel positions.
                                                Console.WriteLine("LastSelected x:" + grigliaCell.X + " y:" + grigliaCell.Y);


                                                //faccio il comportamento di -selezione- delle caselle dipinte
                                                if (grigliaCell.Visibility == ViewStates.Visible
                                                && grigliaCell.Selected != GrigliaUtils.seleziona)
                                                    grigliaCell.onClick();

                                                // This break leaves only the foreach. The Move case
                                                // still ends at the break that follows the loop.
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                // Up and Outside only set continueSelecting. seleziona and
                                // lastSelected keep their values until the next Down resets them.
                                case MotionEventActions.Up:
                                case MotionEventActions.Outside:
                                    GrigliaUtils.continueSelecting = true;
                                    break;
                            }
                        }
                    };
                }
            }
        }


        /// <summary>
        /// Crea una cella(vuota) semplice 1x1 per cominciare.
        /// </summary>
        /// <param name="ctx"> context dell'app. </param>
        public void creaCella(Context ctx)
        {

            // Builds a one-square cell from the most recently selected square: that square becomes
            // both Primo and Ultimo, it leaves the selection list, and the new view is laid out
            // over it. celleVuoteSelezionate must hold at least one square.
            CellaView cell = new CellaView(ctx);

            //prelevo dalla lista l'ultimo elemento, di conseguenza: primo = ultimo
            cell.Primo = GrigliaUtils.celleVuoteSelezionate[GrigliaUtils.celleVuoteSelezionate.Count() - 1];
            cell.Ultimo = GrigliaUtils.celleVuoteSelezionate[GrigliaUtils.celleVuoteSelezionate.Count() - 1];

            //e' una cella singola e la 'tolgo' perche' stiamo per 'piazzare' una cella.
            CellaVuotaView zero = (CellaVuotaView) grigliaVuota.container.FindViewById(cell.Primo.Id);
            // The square is looked up by its Id inside the container and then removed from the
            // selection list by reference, so the list no longer offers it for another cell.
            GrigliaUtils.celleVuoteSelezionate.Remove(zero);

            //margini
            ViewGroup.MarginLayoutParams margini = new ViewGroup.MarginLayoutParams(
                -1, -1);

            // The view has zero margins, so its width and height alone decide its extent.
            margini.SetMargins(0, 0, 0, 0);

            //layout
            RelativeLayout.LayoutParams tag = new RelativeLayout.LayoutParams(margini);
            // Squares built in resizey and resizex carry a 1-pixel margin on each side, so a view
            // covering one square is 2 pixels wider and taller than it: a square 27 wide gives a
            // view 29 wide.
            tag.Height = (zero.Height+2);
            tag.Width = (zero.Width+2);

            // RelativeLayout rules place the view below the square above it and right of the
            // square to its left. On the first row or column it is aligned to the parent's top or
            // left edge instead. griglia is indexed [row, column], that is [Y, X].
            if (zero.Y != 0)
                tag.AddRule(LayoutRules.Below, grigliaVuota.griglia[zero.Y - 1, zero.X].Id);
            if (zero.X != 0)
                tag.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[zero.Y, zero.X - 1].Id);
            if (zero.Y == 0)
                tag.AddRule(LayoutRules.AlignParentTop);
            if (zero.X == 0)
                tag.AddRule(LayoutRules.AlignParentLeft);

            // The view Id encodes position as 100000000 + row * 10000 + column * 100; row 3,
            // column 5 gives 100030500. This keeps view ids apart from the square ids built in
            // resizey and resizex, which stay near 10000.
            cell.Id = 100000000 + (zero.Y * 10000 + zero.X * 100);
            cell.LayoutParameters = tag;

            //listener della cella
            cell.Click += delegate(object sender, EventArgs e)
            { if (cell != null) cell.onClick(); };

            // A long click selects the cell first if it was not selected, makes it
            // cellaSelezionata, and passes control to the parent's LongClickOnCell.
            cell.LongClick += delegate(object sender, View.LongClickEventArgs e)
            {
                if(cell != null)
                {
                    if (!cell.Selected) cell.onClick();
                    
                    GrigliaUtils.cellaSelezionata = cell;
                    GrigliaUtils.parent.LongClickOnCell();
                }
            };

            ((ViewGroup)GrigliaUtils.grigliaViewAttuale).AddView(cell);

            //metto la cella nella griglia
			cell.ID = viewCelle.Count;
			// ID is set to the view's index in viewCelle just before it is appended. eliminaCella
			// renumbers IDs after a removal so that ID equals index again, and
			// SalvaFileMultimediali names image files after it.
			viewCelle.Add(cell);
        }

        /// <summary>
        /// Resize della forma in verticale.
        /// </summary>
        /// <param name="more">se vero aggiungo una riga, altrimenti sottraggo una riga</param>
        /// <param name="dim">è la nuova dimensione della griglia.</param>
        /// <param name="scostx">è lo scolamento che bisogna aggiungere per regolare correttamente la visbilità
        /// di right e left.</param>
        /// <param name="undo">serve per il fatto che se stiamo facendo undo bisogna tenere conto di altri parametri.</param>
        /// <param name="ctx">è il contesto della griglia.</param>
        /// <returns></returns>
        public async Task<bool> resizey(bool more, int dim, float scostx, bool undo, Context ctx)
        {
            //array provvisorio che ci aiuta a riposizionare i punti delle clsule ridimensionate
            int[] scarti = new int[32];

            // A column can be added only while there are fewer than 32, the length of scarti. more
            // at the cap, or a removal request with a single column, reaches the final else and
            // returns false. The method body has no await, so it runs synchronously and the
            // returned task is already complete.
            if (more && grigliaVuota.nColonneAttuali < 32)
            {
                //nuova dimensione della cella
                int newdim;
                // The column count is incremented inside this expression, so every later use sees
                // the new count. Each column gets an integer width after reserving 2 margin pixels
                // per column from dim: for dim 500 and 17 columns, (500 - 34) / 17 = 27.
                newdim = (dim - 2 * (++grigliaVuota.nColonneAttuali)) / grigliaVuota.nColonneAttuali;

                //nuova dimensione della cella corretta all'arrotondamento
                float nd = (dim - 2 * (grigliaVuota.nColonneAttuali)) / grigliaVuota.nColonneAttuali;
                // scarto is the pixel remainder of that division; in the same example 466 % 17 =
                // 7. These leftover pixels are spread over the columns below.
                double scarto = (dim - 2 * (grigliaVuota.nColonneAttuali)) % grigliaVuota.nColonneAttuali;

                //ridimensiono le celle vuote
                for (int i = 0; i < grigliaVuota.nRigheAttuali; i++)
                {
                    // tmp adds scarto / n per column, and each column gets the integer part of tmp
                    // as extra pixels, with 1 taken off tmp once it exceeds 1. For scarto 7 and n
                    // 17, tmp goes 0.82, 1.24, 0.65, 1.06, so the extras run 0, 1, 0, 1 and the
                    // remainder is spread along the row. scarti keeps each column's extra for the
                    // width and marker sums below.
                    double tmp = scarto / (grigliaVuota.nColonneAttuali);
                    // Only the columns that already existed are resized. Index nColonneAttuali - 1
                    // is the new column created below with plain newdim width, so its scarti entry
                    // stays 0.
                    for (int j = 0; j < grigliaVuota.nColonneAttuali - 1; j++)
                    {
                        tmp += scarto / (grigliaVuota.nColonneAttuali);
                        scarti[j] = (int)tmp;
                        grigliaVuota.griglia[i, j].resizey(newdim + (int)tmp);
                        // X is reset to the array column so the index stored on each square stays
                        // in step with its position in griglia.
                        grigliaVuota.griglia[i, j].X = j;
                        if (tmp > 1)
                            tmp--;
                    }
                }

                //creo una cella nuova
                int y = grigliaVuota.nColonneAttuali - 1;

                // One new square is made per row in the new last column y. Its height copies the
                // square to its left in the same row. It is placed right of that square and below
                // the new square of the previous row.
                for (int x = 0; x < grigliaVuota.nRigheAttuali; x++)
                {
                    CellaVuotaView cell = new CellaVuotaView(ctx);

                    ViewGroup.MarginLayoutParams mp = new ViewGroup.MarginLayoutParams(-1, -1);
                    mp.SetMargins(1, 1, 1, 1);

                    RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);

                    lp.Width = newdim;
                    lp.Height = grigliaVuota.griglia[x, y - 1].LayoutParameters.Height;

                    if (x != 0)
                        lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[x - 1, y].Id);
                    lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[x, y - 1].Id);


                    // The square id encodes position as 10000 + row * 1000 + column * 10; row 2,
                    // column 16 gives 12160. Within 20 rows and 32 columns every position gets a
                    // different id. Here x is the row and y the column.
                    cell.Id = 10000 + (x * 1000 + y * 10);
                    cell.LayoutParameters = lp;
                    // Y holds the row and X the column, matching the [row, column] indexing of
                    // griglia.
                    cell.Y = x;
                    cell.X = y;

                    //assegno i listener alle nuove celle vuote
                    cell.Click += delegate (object b, EventArgs c)
                    {
                        // This is the same corner-pair logic as the click handler in Inizializza,
                        // so a new square can serve as either corner of an automatic cell.
                        cell.onClick();
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            cell.automatica = true;
                            if (primoZero == null)
                                primoZero = cell;
                            else if (ultimoZero == null)
                            {
                                ultimoZero = cell;
                                var r = CreaCella(primoZero, ultimoZero, true, ctx, false);
                                primoZero.automatica = false;
                                ultimoZero.automatica = false;
                                primoZero.Invalidate();
                                ultimoZero.Invalidate();
                                primoZero = null;
                                ultimoZero = null;
                            }
                        }
                    };
                    //selezione di zeri
                    cell.Touch += (sender, e) =>
                    {
                        // This is the same touch behaviour as in Inizializza, except that the
                        // horizontal origin subtracts twice the X of grigliaVuota.container
                        // instead of the cont parameter.
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            var act = e.Event.Action;
                            if (act == MotionEventActions.Down)
                            {
                                cell.PerformClick();
                            }
                        }
                        else
                        {
                            switch (e.Event.Action)
                            {
                                case MotionEventActions.Down:
                                    //salvo il punto di 'down'
                                    GrigliaUtils.downPointX = e.Event.RawX - GrigliaUtils.parent.GetOffsetX() - grigliaVuota.container.GetX()*2;
                                    GrigliaUtils.downPointY = e.Event.RawY - GrigliaUtils.parent.GetOffsetY() - cell.Height;

                                    //attivo il drag and paint sulla griglia in base al primo click
                                    if (cell.Selected)
                                        GrigliaUtils.seleziona = false;
                                    else
                                        GrigliaUtils.seleziona = true;

                                    //salvo la cella corrente come LastSelected
                                    if (cell != GrigliaUtils.lastSelected)
                                    {
                                        GrigliaUtils.lastSelected = cell;
                                    }
                                    //faccio il primo disegno della cella singola
                                    cell.onClick();
                                    break;
                                case MotionEventActions.Move:

                                    //controllo se il valore di LastSelected e' settato e' fittizio
                                    if (GrigliaUtils.lastSelected == null)
                                        GrigliaUtils.lastSelected = cell;

                                    //prendo i punti delle celle attuali toccate
                                    int puntoX = (int)(GrigliaUtils.downPointX + e.Event.GetX());
                                    int puntoY = (int)(GrigliaUtils.downPointY + e.Event.GetY());

                                    foreach (CellaVuotaView grigliaCell in grigliaVuota.griglia)
                                    {
                                        if (grigliaCell != null
                                            && grigliaCell != GrigliaUtils.lastSelected)
                                        {
                                            if (puntoX >= grigliaCell.Left && puntoY >= grigliaCell.Top
                                                && puntoX <= grigliaCell.Right && puntoY <= grigliaCell.Bottom)
                                            {
                                                //a questo punto ho trovato la cella trascinata dal mouse
                                                GrigliaUtils.lastSelected = grigliaCell;
                                                Console.WriteLine("LastSelected x:" + grigliaCell.X + " y:" + grigliaCell.Y);

                                                //faccio il comportamento di -selezione- delle caselle dipinte
                                                if (grigliaCell.Visibility == ViewStates.Visible
                                                && grigliaCell.Selected != GrigliaUtils.seleziona)
                                                    grigliaCell.onClick();

                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case MotionEventActions.Up:
                                case MotionEventActions.Outside:
                                    GrigliaUtils.continueSelecting = true;
                                    break;
                            }
                        }
                    };


                    // The new square is stored in griglia before the next row reads griglia[x - 1,
                    // y] for its Below rule, so the rows chain correctly.
                    grigliaVuota.griglia[x, y] = cell;
                    ((ViewGroup)grigliaVuota.container).AddView(cell);
                }

                //cambio le colonne selezionate con tellte le colonne a destra della
                //casella selezionata
                for (int i = 0; i < grigliaVuota.nRigheAttuali; i++)
                {
                    // Selection moves one column right for every column after the marker. The scan
                    // runs from the new last column down to currY + 2, and each selected square at
                    // j - 1 hands its selection to j. Going right to left reads each square before
                    // it is overwritten, so a selected block keeps its shape, shifted by one
                    // column.
                    for (int j = grigliaVuota.nColonneAttuali - 1; j > GrigliaUtils.currY + 1; j--)
                    {
                        if(grigliaVuota.griglia[i,j-1].Selected)
                        {
                            // The list and the Selected flags are changed together, because
                            // celleVuoteSelezionate must list exactly the selected squares that
                            // later steps build cells from.
                            if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[i, j - 1]))
                                GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[i, j - 1]);
                            grigliaVuota.griglia[i, j].Selected = true;
                            GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[i, j]);
                            grigliaVuota.griglia[i, j - 1].Selected = false;
                        } 
                    }
                }


                //parsisco collezione di CellaView per modificare quelle occupate
                var query = from c in viewCelle
                            orderby c.Ultimo.X descending
                            select c;

                //creo lista comoda in caso di undo di altra applicazione di resize
                List<int> idCelleDaRidimensionare = new List<int>();
                // The id list and destra are read from the parent's pending parameters only when
                // undo is true. The column removal stores them with SetPendingParams: the ids of
                // cells it trimmed, and a flag for the side they were trimmed on.
                bool destra = false;
                object[] parms = GrigliaUtils.parent.GetPendingParams();
                if (undo)
                {
                    if (parms != null && parms.Length > 0)
                    {
                        try
                        {
                            // parms[0] must be a List<int> and parms[1] a bool. A failed cast or a
                            // missing second element is caught, and whatever was assigned before
                            // the failure is kept; otherwise the defaults are an empty list and
                            // false.
                            idCelleDaRidimensionare = (List<int>)parms[0];
                            destra = (bool)parms[1];
                        }
                        catch (Exception e) { }
                    }
                }
                // Cells are visited from the largest Ultimo.X down. A cell that starts after the
                // marker column moves one column right. A cell that spans the boundary after
                // column currY grows by one column. Cells wholly left of the marker only get a new
                // width.
                foreach (CellaView c in query)
                {
                    // For a cell moving right, its old first column becomes visible squares again
                    // and the column after its right edge is hidden under it. Its layout is
                    // anchored right of the square at its old Primo, which becomes its left
                    // neighbour once Primo and Ultimo advance.
                    if (c.Primo.X > GrigliaUtils.currY)//se sta a destra di dove ho aggiunto la colonna
                    {
                        //resize layout
                        ViewGroup.MarginLayoutParams mp = new ViewGroup.MarginLayoutParams(-1, -1);
                        mp.SetMargins(0, 0, 0, 0);
                        RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);

                        lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[c.Primo.Y, c.Primo.X].Id);

                        for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                            grigliaVuota.griglia[tmpx, c.Primo.X].Visibility = ViewStates.Visible;
                        // Hiding column Ultimo.X + 1 lets the view cover its new last column. That
                        // column always exists because the count has just grown by one.
                        for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                            grigliaVuota.griglia[tmpx, c.Ultimo.X+1].Visibility = ViewStates.Invisible;

                        c.Primo = grigliaVuota.griglia[c.Primo.Y, c.Primo.X + 1];
                        c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X + 1];

                        //caso in cui faccio passi indietro e devo aggiustarle (run corsa)
                        if (idCelleDaRidimensionare.Contains(c.ID) & destra
                            && c.Primo.X > 0)
                        {
                            // Undo case for a cell the removal trimmed on its left (listed, destra
                            // true). It takes back one column on the left: Primo steps back, the
                            // layout is rebuilt right of the square before the new Primo, and that
                            // column is hidden.
                            c.Primo = grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 1];

                            lp = new RelativeLayout.LayoutParams(mp);

                            if(c.Primo.X - 1 >= 0)
                                lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 1].Id);

                            for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                grigliaVuota.griglia[tmpx, c.Primo.X].Visibility = ViewStates.Invisible;
                        }

                        // The Below rule is added after any undo adjustment so that it refers to
                        // the final Primo.
                        if (c.Primo.Y > 0)
                            lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[c.Primo.Y - 1, c.Primo.X].Id);

                        // Height is copied from the old layout params because adding a column
                        // leaves row heights unchanged.
                        lp.Height = c.LayoutParameters.Height;

                        c.LayoutParameters = lp;

                    }
                    else
                    {

                        // A cell that starts at or before the marker but ends after it spans the
                        // inserted position. It grows one column to the right, and the newly
                        // covered squares are hidden.
                        if (c.Ultimo.X > GrigliaUtils.currY)//se sta salendo di un punto in altezza
                        {
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X + 1];
                           for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                grigliaVuota.griglia[tmpx, c.Ultimo.X].Visibility = ViewStates.Invisible;
                        }
                        //caso in cui faccio passi indietro e devo aggiustarle (run corsa)
                        else if (idCelleDaRidimensionare.Contains(c.ID) && !destra 
                            && c.Ultimo.X < grigliaVuota.nColonneAttuali - 1)
                        {
                            // Undo case for a cell the removal trimmed on its right (listed,
                            // destra false). It regains one column on the right, but only while
                            // its edge stays inside the grid.
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X + 1];
                            for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                grigliaVuota.griglia[tmpx, c.Ultimo.X].Visibility = ViewStates.Invisible;
                        }
                    }

                    //resize lato
                    c.LayoutParameters.Width = (newdim+2) * (c.Ultimo.X + 1 - c.Primo.X);
                    // Width is (newdim + 2) for each covered column plus those columns' extras
                    // from scarti, so the view lines up with the squares it covers. For newdim 27
                    // over columns 1..3 with extras 1, 0, 1, that is 29 * 3 + 2 = 89.
                    for (int tmpx = c.Ultimo.X; tmpx >= c.Primo.X; --tmpx)
                        c.LayoutParameters.Width += scarti[tmpx];
                }
                ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).Invalidate();

                //posiziono il righello adeguatamente
                ((ViewGroup)GrigliaUtils.grigliaViewAttuale).Post(() =>
                {
                    // Post defers the marker move until the current UI work has finished; the
                    // method has already returned true by then. y becomes currY + 1, so the
                    // markers go to the left edge of column currY + 1, the boundary where the
                    // column was inserted.
                    y = GrigliaUtils.currY + 1;


                    if (y > 0 && y <= grigliaVuota.nColonneAttuali - 1)
                    {
                        // Example: newdim 27, y 3, top.Height 20, scostx 0 and extras 0, 1, 0 for
                        // columns 0..2 give 29 * 3 - 11 + 1 = 77. Half of top.Height plus one is
                        // subtracted from the column edge.
                        float vleft = (newdim + 2) * y - (GrigliaUtils.top.Height / 2 + 1) + scostx;
                        for (int i = 0; i <= y - 1; i++)
                        {
                            vleft += scarti[i];
                        }
                        // When currY equals count - 2, it advances to the last column index and
                        // the markers move one more column, to the right edge of the new last
                        // column.
                        if (GrigliaUtils.currY == grigliaVuota.nColonneAttuali - 2)
                        {
                            GrigliaUtils.currY++;
                            vleft += (newdim + 2);
                        }

                        GrigliaUtils.top.SetX(vleft);
                        GrigliaUtils.down.SetX(vleft);
                    }
                });

                // true is returned as soon as the layout changes are queued; the marker position
                // is applied later by the posted action.
                return true;
            }
            else if (!more && grigliaVuota.nColonneAttuali > 1)
            {
                //ciclo for per vedere se nessuna cella è occupata.
                if (checkOccupyY())
                {

                    // Removal goes ahead only when checkOccupyY allows it. The count drops first,
                    // so all sizes below use the new count. The removed column is currY + 1, the
                    // one after the marker.
                    grigliaVuota.nColonneAttuali--;

                    //dimensione vecchia 
                    int y = GrigliaUtils.currY + 1;

                    //nuova dimensione
                    int newdim;
                    // The size split works as when adding: for dim 500 and 15 columns, (500 - 30)
                    // / 15 = 31 with remainder 5.
                    newdim = (dim - 2 * (grigliaVuota.nColonneAttuali)) / grigliaVuota.nColonneAttuali;

                    //nuove dimensioni corrette dell'arrotondamento
                    float nd = (dim - 2 * (grigliaVuota.nColonneAttuali)) / grigliaVuota.nColonneAttuali;
                    double scarto = (dim - 2 * (grigliaVuota.nColonneAttuali)) % grigliaVuota.nColonneAttuali;

                    //aggiusto le celle vuote che sono rimaste
                    for (int i = 0; i < grigliaVuota.nRigheAttuali; i++)
                    {
                        double tmp = scarto / grigliaVuota.nColonneAttuali;
                        // j runs over every remaining column. griglia[i, j + 1] can reach index
                        // nColonneAttuali, which after the decrement is the old last column.
                        for (int j = 0; j < grigliaVuota.nColonneAttuali; j++)
                        {
                            tmp += scarto / grigliaVuota.nColonneAttuali;
                            scarti[j] = (int)tmp;
                            grigliaVuota.griglia[i, j].resizey(newdim + (int)tmp);
                            grigliaVuota.griglia[i, j].X = j;

                            //se c'è una riga selezionata che viene tolta dalla griglia, viene tolto
                            //il primo della lista e viene messo il corrente.
                            if (j == GrigliaUtils.currY + 1)
                            {
                                // The squares of the removed column, at j = currY + 1, lose their
                                // selection first. The block below then pulls the selection of
                                // column j + 1 into j for every column after the marker, so
                                // selections to the right shift one column left.
                                if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[i, j]))
                                    GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[i, j]);
                                grigliaVuota.griglia[i, j].Selected = false;
                            }

                            //metto tutte le colonne a sinistra selezionate in True
                            if (j > GrigliaUtils.currY)
                            {
                                // Only visible squares pass their selection on. Squares hidden
                                // under a cell keep theirs.
                                if (grigliaVuota.griglia[i, j + 1].Selected
                                    && grigliaVuota.griglia[i, j + 1].Visibility == ViewStates.Visible)
                                {
                                    if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[i, j + 1]))
                                        GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[i, j + 1]);
                                    grigliaVuota.griglia[i, j].Selected = true;
                                    GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[i, j]);
                                    grigliaVuota.griglia[i, j + 1].Selected = false;
                                }
                            }

                            // When j is the new last index, j + 1 is the old last column: its
                            // squares leave the container and are deselected and hidden. They stay
                            // in griglia until resizey overwrites that slot with new squares.
                            if (j + 1 == grigliaVuota.nColonneAttuali)
                            {
                                ((ViewGroup)grigliaVuota.container).RemoveView(grigliaVuota.griglia[i, j + 1]);
                                grigliaVuota.griglia[i, j + 1].Selected = false;
                                grigliaVuota.griglia[i, j + 1].Visibility = ViewStates.Invisible;
                            }

                            if (tmp > 1)
                                tmp--;
                        }
                    }

                    //prendo la lista di cells ridimensionabili
                    var query = from c in viewCelle
                                orderby c.Ultimo.X ascending
                                select c;

                    //creo lista comoda in caso di undo di altra applicazione di resize
                    List<int> idCelleRidotte = new List<int>();
                    // destra starts true and the list starts empty. The list gathers the ids of
                    // cells trimmed by this removal, destra becomes false when a cell is trimmed
                    // on its right, and both are stored at the end for a later undo.
                    bool destra = true;
                    object[] par = GrigliaUtils.parent.GetPendingParams();
                    if (undo)
                    {
                        if (par != null && par.Length > 1)
                        {
                            try
                            {
                                // When undoing, values from the parent's pending parameters
                                // replace the defaults. A failed cast is caught, keeping whatever
                                // was assigned before it.
                                idCelleRidotte = (List<int>)par[0];
                                destra = (bool)par[1];
                            }
                            catch (Exception e) { }
                        }
                    }

                    //modifico le cells
                    foreach (CellaView c in query)
                    {
                        // Cells are visited from the smallest Ultimo.X up. A cell wholly right of
                        // the removed column moves one column left: it is anchored right of the
                        // square two columns before its old start, the column before its old start
                        // is hidden, its old last column is shown, and Primo and Ultimo step back
                        // one.
                        if (c.Primo.X > GrigliaUtils.currY + 1)//se sta all destra di dove ho tolto la riga
                        {
                            ViewGroup.MarginLayoutParams mp =
                                new ViewGroup.MarginLayoutParams(c.LayoutParameters);
                            mp.SetMargins(0, 0, 0, 0);

                            RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);
                                // A cell that started at column 1 moves to column 0. No square
                                // lies two columns back, so no RightOf rule is added and the view
                                // sits at the left edge.
                                if (c.Primo.X - 2 >= 0)
                                    lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 2].Id);

                                for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                    grigliaVuota.griglia[tmpx, c.Primo.X - 1].Visibility = ViewStates.Invisible;

                                for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                    grigliaVuota.griglia[tmpx, c.Ultimo.X].Visibility = ViewStates.Visible;

                                c.Primo = grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 1];
                                c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X - 1];

                                if (c.Primo.Y > 0)
                                    lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[c.Primo.Y - 1, c.Primo.X].Id);

                                lp.Height = c.LayoutParameters.Height;

                            c.LayoutParameters = lp;

                        }
                        else
                        {
                            // A cell covering the removed column loses one column on the right:
                            // its old last column is shown again and Ultimo steps back.
                            if (c.Ultimo.X > GrigliaUtils.currY)//se sta salendo di un punto in altezza
                            {
                                for (int tmpx = c.Primo.Y; tmpx <= c.Ultimo.Y; tmpx++)
                                    grigliaVuota.griglia[tmpx, c.Ultimo.X].Visibility = ViewStates.Visible;

                                c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X - 1];

                                // caso in cui devo cambiare la posizione dell'handle perche' ho una sola 
                                //riga e ho tolto la colonna in mezzo alla griglia, annullo cosi tutti i comandi scomodi
                                if (c.Primo.X == GrigliaUtils.currY + 1)
                                {
                                    // A cell that began at the removed column is recorded with
                                    // destra left unchanged. An undo with destra true gives such
                                    // cells back a column on their left.
                                    idCelleRidotte.Add(c.ID);
                                }
                                //caso in cui la casella venga sostituita
                                //una che sta a destra di questa parte in casella successiva
                                else if (c.Ultimo.X == GrigliaUtils.currY)
                                {
                                    // A cell whose new right edge is the marker column is recorded
                                    // with destra false. destra is one flag for the whole list, so
                                    // the last case that sets it decides the undo side for every
                                    // recorded cell.
                                    idCelleRidotte.Add(c.ID);
                                    destra = false;
                                }
                            }
                        }

                        //in questo caso so che la cella e' da via sl bound e la tolgo
                        if (c.Ultimo.X >= grigliaVuota.nColonneAttuali)
                        {
                            // A right edge still at or past the new column count is pulled back
                            // one more column, and the cell is recorded with destra false.
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y, c.Ultimo.X - 1];
                            idCelleRidotte.Add(c.ID);
                            destra = false;
                        }

                        //resize lato
                        c.LayoutParameters.Width = (newdim+2) * (c.Ultimo.X + 1 - c.Primo.X);
                        // Width is recomputed from the new newdim and scarti, exactly as in the
                        // add branch.
                        for (int tmpx = c.Ultimo.X; tmpx >= c.Primo.X; tmpx--)
                            c.LayoutParameters.Width += scarti[tmpx];

                    }
                    ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).Invalidate();

                    // The markers move to the boundary before column y, summing extras only up to
                    // index y - 2. They stay where they are when y is 0 or not below the last
                    // index.
                    if (y > 0 && y < grigliaVuota.nColonneAttuali - 1)
                    {
                        float vleft = (newdim+2) * y - (GrigliaUtils.top.Height / 2 + 1) + scostx;
                        for (int i = 0; i <= y - 2; i++)
                        {
                            vleft += scarti[i];
                        }

                        GrigliaUtils.top.SetX(vleft);
                        GrigliaUtils.down.SetX(vleft);
                    }

                    //evito di avere il marker out of bound
                    if (GrigliaUtils.currY == grigliaVuota.nColonneAttuali)
                        GrigliaUtils.currY--;

                    // The ids and the side flag go to the parent as pending parameters. A later
                    // call with undo true reads them back, so the undo can restore the trimmed
                    // cells.
                    GrigliaUtils.parent.SetPendingParams(new object[] { idCelleRidotte, destra });
                    return true;
                }
                else
                {
                    // When checkOccupyY refuses the column, only an alert is shown, nothing
                    // changes, and the result is false.
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgCantRemoveColumn), false,
                        (res) =>
                        {
                        }, ctx);
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Controlla se almeno una cella occupa la colonna attuale selezionata o
        /// se c'è almeno una cella da togliere dalla griglia.
        /// </summary>
        /// <returns></returns>
        public bool checkOccupyY()
        {
            // Returns false, blocking removal, in two cases: a cell is exactly one column wide at
            // currY + 1, the column that would go, or the marker is on the last column and some
            // cell starts there. Wider cells over that column are allowed because the removal
            // trims them. An empty viewCelle gives true.
            foreach (CellaView c in viewCelle)
            {
                if (c.Primo.X == GrigliaUtils.currY + 1
                    && c.Ultimo.X == GrigliaUtils.currY + 1)
                    return false;

                if (GrigliaUtils.currY == grigliaVuota.nColonneAttuali - 1
                    && c.Primo.X == grigliaVuota.nColonneAttuali - 1)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Controlla se almeno una cella occupa la riga attuale selezionata o
        /// se c'è almeno una cella da togliere dalla griglia.
        /// </summary>
        /// <returns></returns>
        public bool checkOccupyX()
        {
            // Row counterpart of checkOccupyY, using currX and row indices Y. It returns false
            // when a cell is exactly one row tall at row currX + 1, or when currX is the last row
            // and a cell starts there.
            foreach (CellaView c in viewCelle)
            {
                if (c.Primo.Y == GrigliaUtils.currX + 1
                    && c.Ultimo.Y == GrigliaUtils.currX + 1)
                    return false;

                if (GrigliaUtils.currX == grigliaVuota.nRigheAttuali - 1
                    && c.Primo.Y == grigliaVuota.nRigheAttuali - 1)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Resize della forma in orizzontale.
        /// </summary>
        /// <param name="more">se vero aggiungo una riga, altrimenti sottraggo una riga</param>
        /// <param name="dim">è la nuova dimensione della griglia.</param>
        /// <param name="scosty">è lo scolamento che bisogna aggiungere per regolare correttamente la visbilità di right e left.</param>
        /// <param name="undo">serve per il fatto che se stiamo facendo undo bisogna tenere conto di altri parametri.</param>
        /// <param name="ctx">è il contesto della griglia.</param>
        /// <returns></returns>
        public async Task<bool> resizex(bool more, int dim, float scosty, bool undo, Context ctx)
        {
            //array provvisorio che ci aiuta a riposizionare i punti delle clsule ridimensionate
            int[] scarti = new int[20];

            // Rows mirror resizey. There are at most 20 rows, the length of scarti here. Sizes
            // apply to heights, the left and right markers move with SetY, and the marker index is
            // currX. This body also has no await and completes synchronously.
            if (more && grigliaVuota.nRigheAttuali < 20)
            {
                // The count is incremented before sizing. With dim 400 and 11 rows, (400 - 22) /
                // 11 = 34 with remainder 4, and that remainder is spread over the rows as in
                // resizey.
                grigliaVuota.nRigheAttuali++;
                //nuova dimensione
                int newdim;
                newdim = (dim - 2 * (grigliaVuota.nRigheAttuali)) / grigliaVuota.nRigheAttuali;

                //nuova dimensione corretta all'arrotondamento
                double scarto = (dim - 2 * (grigliaVuota.nRigheAttuali)) % grigliaVuota.nRigheAttuali;

                for (int i = 0; i < grigliaVuota.nColonneAttuali; i++)
                {
                    double tmp = scarto / grigliaVuota.nRigheAttuali;
                    for (int j = 0; j < grigliaVuota.nRigheAttuali - 1; j++)
                    {
                        tmp += scarto / grigliaVuota.nRigheAttuali;
                        scarti[j] = (int)tmp;
                        // Squares are addressed [row j, column i], and Y is reset to the array row
                        // so stored indices match positions.
                        grigliaVuota.griglia[j, i].resizex(newdim + (int)tmp);
                        grigliaVuota.griglia[j, i].Y = j;

                        if(tmp > 1)
                            tmp--;
                    }
                }

                // The new row is the last index x. Each new square copies the width of the square
                // above it and is placed below that square.
                int x = grigliaVuota.nRigheAttuali - 1;

                for (int y = 0; y < grigliaVuota.nColonneAttuali; y++)
                {
                    CellaVuotaView cell = new CellaVuotaView(ctx);

                    ViewGroup.MarginLayoutParams mp = new ViewGroup.MarginLayoutParams(-1, -1);
                    mp.SetMargins(1, 1, 1, 1);
                    RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);

                    lp.Height = newdim;
                    lp.Width = grigliaVuota.griglia[x - 1, y].LayoutParameters.Width;

                    if (y != 0)
                        lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[x, y - 1].Id);
                    lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[x - 1, y].Id);


                    // The id uses the new row count rather than x, so a square in new row x and
                    // column y gets 10000 + (x + 1) * 1000 + y * 10; row 10, column 3 gives 21030.
                    cell.Id = 10000 + (grigliaVuota.nRigheAttuali * 1000 + y * 10);
                    cell.LayoutParameters = lp;
                    cell.Y = x;
                    cell.X = y;

                    //assegno listener alle celle vuote
                    cell.Click += delegate (object b, EventArgs c) {
                        // This is the same corner-pair logic as in Inizializza.
                        cell.onClick();
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            cell.automatica = true;
                            if (primoZero == null)
                                primoZero = cell;
                            else if (ultimoZero == null)
                            {
                                ultimoZero = cell;
                                var r = CreaCella(primoZero, ultimoZero, true, ctx, false);
                                primoZero.automatica = false;
                                ultimoZero.automatica = false;
                                primoZero.Invalidate();
                                ultimoZero.Invalidate();
                                primoZero = null;
                                ultimoZero = null;
                            }
                        }
                    };
                    //selezione di zeri
                    cell.Touch += (sender, e) =>
                    {
                        if (GrigliaUtils.cellaAutomatica)
                        {
                            var act = e.Event.Action;
                            if (act == MotionEventActions.Down)
                            {
                                cell.PerformClick();
                            }
                        }
                        else
                        {
                            switch (e.Event.Action)
                            {
                                case MotionEventActions.Down:
                                    //salvo il punto di 'down'
                                    GrigliaUtils.downPointX = e.Event.RawX - GrigliaUtils.parent.GetOffsetX() - grigliaVuota.container.GetX()*2;
                                    GrigliaUtils.downPointY = e.Event.RawY - GrigliaUtils.parent.GetOffsetY() - cell.Height;

                                    //attivo il drag and paint sulla griglia in base al primo click
                                    if (cell.Selected)
                                        GrigliaUtils.seleziona = false;
                                    else
                                        GrigliaUtils.seleziona = true;

                                    //salvo la cella corrente come LastSelected
                                    if (cell != GrigliaUtils.lastSelected)
                                    {
                                        GrigliaUtils.lastSelected = cell;
                                    }
                                    //faccio il primo disegno della cella singola
                                    cell.onClick();
                                    break;
                                case MotionEventActions.Move:

                                    //controllo se il valore di LastSelected e' settato e' fittizio
                                    if (GrigliaUtils.lastSelected == null)
                                        GrigliaUtils.lastSelected = cell;

                                    //prendo i punti delle celle attuali toccate
                                    int puntoX = (int)(GrigliaUtils.downPointX + e.Event.GetX());
                                    int puntoY = (int)(GrigliaUtils.downPointY + e.Event.GetY());

                                    foreach (CellaVuotaView grigliaCell in grigliaVuota.griglia)
                                    {
                                        if (grigliaCell != null
                                            && grigliaCell != GrigliaUtils.lastSelected)
                                        {
                                            if (puntoX >= grigliaCell.Left && puntoY >= grigliaCell.Top
                                                && puntoX <= grigliaCell.Right && puntoY <= grigliaCell.Bottom)
                                            {
                                                //a questo punto ho trovato la cella trascinata dal mouse
                                                GrigliaUtils.lastSelected = grigliaCell;
                                                Console.WriteLine("LastSelected x:" + grigliaCell.X + " y:" + grigliaCell.Y);


                                                //faccio il comportamento di -selezione- delle caselle dipinte
                                                if (grigliaCell.Visibility == ViewStates.Visible
                                                && grigliaCell.Selected != GrigliaUtils.seleziona)
                                                    grigliaCell.onClick();

                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case MotionEventActions.Up:
                                case MotionEventActions.Outside:
                                    GrigliaUtils.continueSelecting = true;
                                    break;
                            }
                        }
                    };

                    // The square is stored before the next column reads griglia[x, y - 1] for its
                    // RightOf rule.
                    grigliaVuota.griglia[x, y] = cell;
                    ((ViewGroup)grigliaVuota.container).AddView(cell);
                }



                //cambio le righe selezionare con tutte le righe sotto alla cella selezionata
                for (int j = 0; j < grigliaVuota.nColonneAttuali; j++)
                {
                    // Rows after the marker shift their selection one row down. The scan goes from
                    // the bottom up so each row is read before it is overwritten.
                    for (int i = grigliaVuota.nRigheAttuali - 1; i > GrigliaUtils.currX + 1; i--)
                    {
                        if (grigliaVuota.griglia[i - 1, j].Selected)
                        {
                            if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[i - 1, j]))
                                GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[i - 1, j]);
                            grigliaVuota.griglia[i, j].Selected = true;
                            GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[i, j]);
                            grigliaVuota.griglia[i - 1, j].Selected = false;
                        }
                    }
                }

                //parsisco collezione di CellaView per modificare quelle occupate
                var query = from c in viewCelle
                            orderby c.Ultimo.Y descending
                            select c;

                //creo lista comoda in caso di undo di altra applicazione di resize
                List<int> idCelleDaRidimensionare = new List<int>();
                // sotto plays the role destra plays in resizey. true means a listed cell regains
                // its top row on undo; false means it regains its bottom row.
                bool sotto = false;
                object[] parms = GrigliaUtils.parent.GetPendingParams();
                if (undo)
                {
                    if (parms != null && parms.Length > 0)
                    {
                        try
                        {
                            // The casts are handled as in resizey: a failure is caught and leaves
                            // whatever was assigned before it.
                            idCelleDaRidimensionare = (List<int>)parms[0];
                            sotto = (bool)parms[1];
                        }
                        catch (Exception e) { }
                    }
                }

                // Cells are visited from the largest Ultimo.Y up. A cell that starts below the
                // marker row moves down one row. A cell that spans the boundary after row currX
                // grows by one row.
                foreach (CellaView c in query)
                {
                    if (c.Primo.Y > GrigliaUtils.currX)//se sta a sotto 
                    {
                        //resize layout
                        ViewGroup.MarginLayoutParams mp = new ViewGroup.MarginLayoutParams(-1, -1);
                        mp.SetMargins(0, 0, 0, 0);
                        RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);

                        // Placing the view below the square at its old Primo puts it one row
                        // lower.
                        lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[c.Primo.Y, c.Primo.X].Id);

                        for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                        {
                            // One pass over the cell's columns shows its freed top row and hides
                            // the newly covered row below it.
                            grigliaVuota.griglia[c.Primo.Y, tmpy].Visibility = ViewStates.Visible;
                            grigliaVuota.griglia[c.Ultimo.Y + 1, tmpy].Visibility = ViewStates.Invisible;
                        }

                        c.Primo = grigliaVuota.griglia[c.Primo.Y + 1, c.Primo.X];
                        c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y + 1, c.Ultimo.X];

                        //caso in cui faccio passi indietro e devo aggiustarle (run corsa)
                        if (idCelleDaRidimensionare.Contains(c.ID) & sotto 
                            && c.Primo.Y>0)
                        {
                            // Undo case for a cell trimmed on top: Primo moves back up, the view
                            // is anchored below the square above it, and that row is hidden.
                            c.Primo = grigliaVuota.griglia[c.Primo.Y - 1, c.Primo.X];

                            lp = new RelativeLayout.LayoutParams(mp);

                            if (c.Primo.Y - 1 >=0)
                                lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[c.Primo.Y - 1, c.Primo.X].Id);

                            for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                                grigliaVuota.griglia[c.Primo.Y, tmpy].Visibility = ViewStates.Invisible;
                        }

                        if (c.Primo.X > 0)
                            lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 1].Id);

                        // Width is copied because adding a row leaves column widths unchanged.
                        lp.Width = c.LayoutParameters.Width;

                        c.LayoutParameters = lp;

                    }
                    else
                    {

                        // A spanning cell's Ultimo moves down one row, and its new bottom row is
                        // hidden.
                        if (c.Ultimo.Y > GrigliaUtils.currX)//se sta salendo di un punto in altezza
                        {
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y + 1, c.Ultimo.X];
                            for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                                grigliaVuota.griglia[c.Ultimo.Y, tmpy].Visibility = ViewStates.Invisible;
                        }
                        //caso in cui faccio passi indietro e devo aggiustarle (run corsa)
                        else if (idCelleDaRidimensionare.Contains(c.ID) && !sotto 
                            && c.Ultimo.Y < grigliaVuota.nRigheAttuali - 1)
                        {
                            // Undo case for a cell trimmed at its bottom: it regains one row below
                            // while staying inside the grid.
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y + 1, c.Ultimo.X];
                            for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                                grigliaVuota.griglia[c.Ultimo.Y, tmpy].Visibility = ViewStates.Invisible;
                        }
                    }
                    //resize lato
                    c.LayoutParameters.Height = (newdim+2) * (c.Ultimo.Y + 1 - c.Primo.Y);
                    // Height is (newdim + 2) for each covered row plus each row's extra from
                    // scarti.
                    for (int tmpy = c.Ultimo.Y; tmpy >= c.Primo.Y; tmpy--)
                        c.LayoutParameters.Height += scarti[tmpy];
                }
                ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).Invalidate();

                //funzione per movimentare i marker
                x = GrigliaUtils.currX + 1;

                // Unlike resizey, the markers move at once, without Post. They go to the top edge
                // of row x, using right.Width in the offset. When currX equals count - 2, currX
                // and the markers move one more row down.
                if (x > 0 && x <= grigliaVuota.nRigheAttuali - 1)
                {
                    float vleft = (newdim+2) * x - (GrigliaUtils.right.Width / 2 + 1) + scosty;
                    for (int i = 0; i <= x - 1; i++)
                    {
                        vleft += scarti[i];
                    }
                    if (GrigliaUtils.currX == grigliaVuota.nRigheAttuali - 2)
                    {
                        GrigliaUtils.currX++;
                        vleft += (newdim + 2);
                    }

                    GrigliaUtils.left.SetY(vleft);
                    GrigliaUtils.right.SetY(vleft);
                }
                

                // Returns true after all layout changes and the marker move are done.
                return true;
            }
            else if (!more && grigliaVuota.nRigheAttuali > 1)
            {
                //controllo se c'è almeno una cella occupante e stampo un alert.
                if (checkOccupyX())
                {

                    // Row removal. The count drops first, and the removed row is currX + 1.
                    grigliaVuota.nRigheAttuali--;

                    //dimensione vecchia 
                    int x = GrigliaUtils.currX + 1;

                    //nuova dimensione
                    int newdim;
                    newdim = (dim - 2 * (grigliaVuota.nRigheAttuali)) / grigliaVuota.nRigheAttuali;

                    //nuova dimensione corretta al troncamento
                    double scarto = (dim - 2 * (grigliaVuota.nRigheAttuali)) % grigliaVuota.nRigheAttuali;

                    for (int i = 0; i < grigliaVuota.nColonneAttuali; i++)
                    {
                        // Every remaining row is resized, and both Y and X of each square are
                        // reset to its array position.
                        double tmp = scarto / grigliaVuota.nRigheAttuali;
                        for (int j = 0; j < grigliaVuota.nRigheAttuali; j++)
                        {
                            tmp += scarto / grigliaVuota.nColonneAttuali;
                            scarti[j] = (int)tmp;
                            grigliaVuota.griglia[j, i].resizex(newdim + (int)tmp);
                            grigliaVuota.griglia[j, i].Y = j;
                            grigliaVuota.griglia[j, i].X = i;

                            //se c'è una riga selezionata che viene tolta dalla griglia, viene tolto
                            //il primo della lista e viene messo il corrente.
                            if (j == GrigliaUtils.currX + 1)
                            {
                                // Row currX + 1 loses its selection first. Then, for every row
                                // after the marker, the selection of row j + 1 moves up into row
                                // j.
                                if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[j, i]))
                                    GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[j, i]);
                                grigliaVuota.griglia[j, i].Selected = false;
                            }
                            //metto tutte le righe sotto selezionate in true
                            if (j > GrigliaUtils.currX)
                            {
                                if (grigliaVuota.griglia[j + 1, i].Selected
                                   && grigliaVuota.griglia[j + 1, i].Visibility == ViewStates.Visible)
                                {
                                    if (GrigliaUtils.celleVuoteSelezionate.Contains(grigliaVuota.griglia[j + 1, i]))
                                        GrigliaUtils.celleVuoteSelezionate.Remove(grigliaVuota.griglia[j + 1, i]);
                                    grigliaVuota.griglia[j, i].Selected = true;
                                    GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[j, i]);
                                    grigliaVuota.griglia[j + 1, i].Selected = false;
                                }
                            }

                            // The old last row leaves the container and is deselected and hidden,
                            // though it stays in griglia.
                            if (j + 1 == grigliaVuota.nRigheAttuali)
                            {
                                ((ViewGroup)grigliaVuota.container).RemoveView(grigliaVuota.griglia[j + 1, i]);
                                grigliaVuota.griglia[j + 1, i].Selected = false;
                                grigliaVuota.griglia[j + 1, i].Visibility = ViewStates.Invisible;
                            }

                            if (tmp > 1)
                                tmp--;
                        }
                    }

                    //parsisco collezione di CellaView per modificare quelle occupate
                    var query = from c in viewCelle
                                orderby c.Ultimo.Y ascending
                                select c;

                    //creo lista comoda in caso di undo di altra applicazione di resize
                    List<int> idCelleRidotte = new List<int>();
                    // sotto starts true and becomes false when a cell is trimmed on its bottom. It
                    // is stored with the ids for a later undo.
                    bool sotto = true;
                    object[] par = GrigliaUtils.parent.GetPendingParams();
                    if (undo)
                    {
                        if (par != null && par.Length > 1)
                        {
                            try
                            {
                                idCelleRidotte = (List<int>)par[0];
                                sotto = (bool)par[1];
                            }
                            catch (Exception e) { }
                        }
                    }

                    //modifico le cells
                    foreach (CellaView c in query)
                    {
                        // Cells wholly below the removed row move up one row. They are anchored
                        // below the square two rows above their old start, the row before their
                        // old start is hidden, and their old bottom row is shown.
                        if (c.Primo.Y > GrigliaUtils.currX + 1)//se sta sStotto di dove ho tolto la colonna
                        {
                            ViewGroup.MarginLayoutParams mp =
                                new ViewGroup.MarginLayoutParams(-1, -1);
                            mp.SetMargins(0, 0, 0, 0);
                            RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(mp);

                            // A cell that started at row 1 moves to row 0. It gets no Below rule
                            // and sits at the top edge.
                            if (c.Primo.Y - 2 >= 0)
                                lp.AddRule(LayoutRules.Below, grigliaVuota.griglia[c.Primo.Y - 2, c.Primo.X].Id);

                            for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                            {
                                grigliaVuota.griglia[c.Primo.Y - 1, tmpy].Visibility = ViewStates.Invisible;
                                grigliaVuota.griglia[c.Ultimo.Y, tmpy].Visibility = ViewStates.Visible;
                            }
                            c.Primo = grigliaVuota.griglia[c.Primo.Y - 1, c.Primo.X];
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y - 1, c.Ultimo.X];

                            if (c.Primo.X > 0)
                            {
                                lp.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[c.Primo.Y, c.Primo.X - 1].Id);
                            }

                            lp.Width = c.LayoutParameters.Width;

                            c.LayoutParameters = lp;

                        }
                        else
                        {
                            // A cell covering the removed row loses its bottom row.
                            if (c.Ultimo.Y > GrigliaUtils.currX)//se sta salendo di un punto in altezza
                            {
                                for (int tmpy = c.Primo.X; tmpy <= c.Ultimo.X; tmpy++)
                                    grigliaVuota.griglia[c.Ultimo.Y, tmpy].Visibility = ViewStates.Visible;

                                c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y - 1, c.Ultimo.X];

                                // caso in cui devo cambiare la posizione dell'handle perche' ho una sola 
                                //riga e ho tolto la colonna in mezzo alla griglia, annullo cosi tutti i comandi scomodi
                                if (c.Primo.Y == GrigliaUtils.currX + 1)
                                {
                                    // A cell that began at the removed row is recorded with sotto
                                    // unchanged.
                                    idCelleRidotte.Add(c.ID);
                                }
                                //caso in cui la casella venga sostituita
                                //una che sta a destra di questa parte in casella successiva
                                else if (c.Ultimo.Y == GrigliaUtils.currX)
                                {
                                    // A cell whose bottom now sits on the marker row is recorded
                                    // with sotto false.
                                    idCelleRidotte.Add(c.ID);
                                    sotto = false;
                                }
                            }
                        }

                        //in questo caso so che la cella e' da via sl bound e la tolgo
                        if (c.Ultimo.Y >= grigliaVuota.nRigheAttuali)
                        {
                            // A bottom edge still at or past the new row count is pulled up one
                            // more row, and the cell is recorded.
                            c.Ultimo = grigliaVuota.griglia[c.Ultimo.Y - 1, c.Ultimo.X];
                            idCelleRidotte.Add(c.ID);
                            sotto = false;
                        }

                        //resize lato
                        c.LayoutParameters.Height = (newdim+2) * (c.Ultimo.Y + 1 - c.Primo.Y);
                        for (int tmpy = c.Ultimo.Y; tmpy >= c.Primo.Y; tmpy--)
                            c.LayoutParameters.Height += scarti[tmpy];

                    }
                    ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).Invalidate();

                    // The markers move to the top edge of row x, summing extras only up to index x
                    // - 2. This happens only when x is strictly inside the grid.
                    if (x > 0 && x < grigliaVuota.nRigheAttuali - 1)
                    {
                        float vleft = (newdim+2) * x - (GrigliaUtils.left.Width / 2 + 1) + scosty;
                        for (int i = 0; i <= x - 2; i++)
                        {
                            vleft += scarti[i];
                        }

                        GrigliaUtils.left.SetY(vleft);
                        GrigliaUtils.right.SetY(vleft);
                    }

                    //evito di avere il marker out of bound
                    if (GrigliaUtils.currX == grigliaVuota.nRigheAttuali)
                        GrigliaUtils.currX--;

                    // Stored for a later undo, as in resizey.
                    GrigliaUtils.parent.SetPendingParams(new object[] { idCelleRidotte, sotto });
                    return true;
                }
                else
                {
                    // When checkOccupyX refuses the row, only an alert is shown and the result is
                    // false.
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgCantRemoveRow), false,
                        (res) =>
                        {
                        }, ctx);
                    return false;

                }
            }
            else
                return false;
        }

        /// <summary>
        /// Metodo chiamato da main che prende le celle e crea i risultati dei punti salvati.
        /// </summary>
        /// <param name="ctx"> context dell'app </param>
        public void CreaCella_Click(Context ctx)
        {
            //prendo il cluster presente più grande dalla griglia che faccio diventare cella;
            List<List<CellaVuotaView>> cluster = grigliaVuota.Clustering();

            // zeri refers to the shared selection list itself, so adding or removing here changes
            // GrigliaUtils.celleVuoteSelezionate directly.
            List<CellaVuotaView> zeri = GrigliaUtils.celleVuoteSelezionate;

            // Clustering groups the selected squares, and each group becomes one cell if it forms
            // a full rectangle. A single undo operation is recorded before any cell is added,
            // carrying viewCelle.Count - 1, the index of the last view before this batch.
            if (cluster != null)
            {
                //torno il livello di zero fake per creare la cella automatica
                GrigliaUtils.parent.AddOperation(OperationType.CreaCella, viewCelle.Count - 1, null);
                bool sides = false;

                //crea la cella e la aggiunge al mio modello
                for (int i = 0; i < cluster.Count; i++)
                {
                    // id is one past the current count. NuovaCella sets ID to the index where it
                    // appends the view.
                    int id = viewCelle.Count + 1;

                    CellaView m = NuovaCella(cluster[i], id, true, ctx);

                    // An Id of -1 from NuovaCella means the group failed checkShape: its squares
                    // go back into the selection and sides triggers the alert. A valid group's
                    // squares leave the selection.
                    if (m.Id == -1)//caso in cui la cella non sia quadrata e quindi non sia valida
                    {
                        zeri.AddRange(cluster[i]);
                        sides = true;
                    }
                    else
                    {
                        for (int j = 0; j < cluster[i].Count(); j++)
                            zeri.Remove(cluster[i][j]);
                    }
                }
                // One alert is shown after the loop, covering all rejected groups at once.
                if (sides)
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertSidesTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgSides), false, (res) => { }, ctx);
            }
        }


        /// <summary>
        /// Modifica le dimensioni di una cella.
        /// </summary>
        /// <param name="ctx"> context dell'app en mezzo </param>
        public bool CreaCellaModifica(Context ctx)
        {
            //prendo il cluster presente più grande dalla griglia che faccio diventare cella;
            List<List<CellaVuotaView>> cluster = grigliaVuota.Clustering();

            List<CellaVuotaView> zeri = GrigliaUtils.celleVuoteSelezionate;

            if (cluster != null)
            {
                bool sides = false;
                // In ModificaDimensioniCella mode only a single group is accepted. In any other
                // mode every group is built.
                if (GrigliaUtils.state != ModalitàCreaGriglia.ModificaDimensioniCella || (GrigliaUtils.state == ModalitàCreaGriglia.ModificaDimensioniCella
                             && cluster.Count == 1))
                {
                    //crea la cella e la aggiunge al mio modello
                    for (int i = 0; i < cluster.Count; i++)
                    {

                        int id = viewCelle.Count + 1;

                        CellaView m = NuovaCella(cluster[i], id, true, ctx);

                        // cloneContents is called on the new view before it is put at its place in
                        // viewCelle.
                        m.cloneContents();
                        

                        // NuovaCella has appended m at the end. If m.ID points before the last
                        // index at this point, the entries from m.ID onward shift up one place,
                        // overwriting the appended copy at the end and setting ID to index, and m
                        // is then written at m.ID. When m.ID is already the last index the loop
                        // does nothing.
                        for (int k = viewCelle.Count - 1; m.Id != -1 && k > m.ID; --k)
                        {
                            viewCelle[k] = viewCelle[k - 1];
                            viewCelle[k].ID = k;
                        }

                        if(m.Id != -1 && viewCelle.Count > m.ID)
                            viewCelle[m.ID] = m;

                        // The parent's pending operation is replaced once per group, after the
                        // list update.
                        GrigliaUtils.parent.ReplaceOperation(true);
                        m.Invalidate();

                        if (m.Id == -1)//caso in cui la cella non sia quadrata e quindi non sia valida
                        {
                            zeri.AddRange(cluster[i]);
                            sides = true;
                        }
                        else
                        {
                            for (int j = 0; j < cluster[i].Count(); j++)
                                zeri.Remove(cluster[i][j]);
                        }

                    }

                    
                }
                else
                {
                    // Several groups in resize mode: every square goes back to the selection,
                    // nothing is built, and an alert explains why.
                    for (int i = 0; i < cluster.Count; ++i)
                        zeri.AddRange(cluster[i]);


                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertGenericTitle),
                            ctx.Resources.GetString(Resource.String.alertMsgCreatingMoreCell), false, (res) => { }, ctx);


                    return false;
                }
            

                // Returns true only when every group formed a cell. A rejected shape returns false
                // after its alert.
                if (sides)
                {
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertSidesTitle),
                                ctx.Resources.GetString(Resource.String.alertMsgSidesEdit), false, (res) => { }, ctx);

                    return false;
                }
                else
                    return true;


            }
            else
                return false;
        }

        #region Start Creazione cella automatica
        /// <summary>
        /// Crea una cella in base a dei valori passati come argomenti.
        /// </summary>
        /// <param name="zeri">insieme di zeri della griglia, qui inclusi da ridimensionare.</param>
        /// <param name="id">identificativo della cella.</param>
        /// <param name="check">verifica se è possibile creare la forma con i valori passati come argomento.</param>
        /// <param name="ctx">contesto dell'app.</param>
        /// <returns></returns>
        public CellaView NuovaCella(List<CellaVuotaView> zeri, int id, bool check, Context ctx)
        {
            // Builds a CellaView spanning zeri from the corners getAngoli finds. With check false,
            // the view gets Primo, Ultimo and Id but is never laid out, wired or added. With check
            // true and a valid shape, it is appended to viewCelle, added to the grid view, and the
            // parent hides the squares it covers.
            CellaView cell = new CellaView(ctx);

            // An empty list returns a view with Id -1 and no corners.
            if (zeri.Count() > 0)
            {

                cell.Primo = getAngoli(zeri)[0];
                cell.Ultimo = getAngoli(zeri)[1];

                //preparo le coordinate per l'ID
                int row_ID = cell.Primo.Y;
                int column_ID = cell.Primo.X;
                // The same position code as in creaCella: 100000000 + row * 10000 + column * 100.
                cell.Id = 100000000 + (cell.Primo.Y * 10000 + cell.Primo.X * 100);

                //se la forma non e' verificata ritorno con codice di errore -1
                if (check)
                {
                    if (!checkShape(zeri, cell.Primo, cell.Ultimo))
                    {
                        cell.Id = -1;
                        return cell;
                    }
                    else
                    {
                        //resetto le coordinate dell'ID
                        cell.Primo.Y = row_ID;
                        cell.Primo.X = column_ID;

                        //margini
                        ViewGroup.MarginLayoutParams margini = new ViewGroup.MarginLayoutParams(
                           -1, -1);
                        margini.SetMargins(0, 0, 0, 0);

                        //layout
                        RelativeLayout.LayoutParams tag = new RelativeLayout.LayoutParams(margini);

                        if (cell.Primo.Y != 0)
                            tag.AddRule(LayoutRules.Below, grigliaVuota.griglia[cell.Primo.Y - 1, cell.Primo.X].Id);
                        if (cell.Primo.X != 0)
                            tag.AddRule(LayoutRules.RightOf, grigliaVuota.griglia[cell.Primo.Y, cell.Primo.X - 1].Id);
                        if (cell.Primo.Y == 0)
                            tag.AddRule(LayoutRules.AlignParentTop);
                        if (cell.Primo.X == 0)
                            tag.AddRule(LayoutRules.AlignParentLeft);

                        // The size starts from the top-left square's size plus its 2 margin
                        // pixels, then adds width + 2 for each further column and height + 2 for
                        // each further row, so three columns of width 27 give 87. These are
                        // laid-out sizes, so the squares must already have been measured.
                        tag.Height = (cell.Primo.Height + 2);
                        tag.Width = (cell.Primo.Width + 2);

                        //setto con le nuove misure
                        for (int j = cell.Primo.X + 1; j <= cell.Ultimo.X; j++)
                            tag.Width += grigliaVuota.griglia[cell.Primo.Y, j].Width + 2;
                        for (int i = cell.Primo.Y + 1; i <= cell.Ultimo.Y; i++)
                            tag.Height += grigliaVuota.griglia[i, cell.Primo.X].Height + 2;

                        cell.LayoutParameters = tag;

                        // In ModificaDimensioniCella mode the new view is selected and becomes
                        // cellaSelezionata straight away.
                        if (GrigliaUtils.state == ModalitàCreaGriglia.ModificaDimensioniCella)
                        {
                            cell.Selected = true;
                            GrigliaUtils.cellaSelezionata = cell;
                        }

                        //listener della cella
                        cell.Click += delegate (object b, EventArgs c)
                        { if (cell != null) cell.onClick(); };

                        // The long-click handler matches the one in creaCella.
                        cell.LongClick += delegate (object b, View.LongClickEventArgs c)
                        {
                            if (cell != null) {
                                if (!cell.Selected) cell.onClick();

                                GrigliaUtils.cellaSelezionata = cell;
                                GrigliaUtils.parent.LongClickOnCell();
                            }
                        };

                        //metto la cella nella griglia
                        cell.ID = viewCelle.Count;
                        // The view is appended at the end with ID equal to its index.
                        viewCelle.Add(cell);

                        ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).AddView(cell);

                        // The parent hides the covered squares. They stay in griglia and are shown
                        // again when the cell is deleted or edited.
                        GrigliaUtils.parent.HideBoxes(zeri);
                    } 
                }

            }
            else cell.Id = -1;

            return cell;
        }

        /// <summary>
        /// Calcola se con una lista di zeri passati come argomenti è possibile creare una forma quadrata, partendo
        /// dagli angoli specificati come argomento.
        /// </summary>
        /// <param name="zeri">insieme di zeri da verificare.</param>
        /// <param name="p">zero dell'angolo sup/sx.</param>
        /// <param name="u">zero dell'angolo inf/dx.</param>
        /// <returns></returns>
        public bool checkShape(List<CellaVuotaView> zeri, CellaVuotaView p, CellaVuotaView u)
        {
            // p and u are the top-left and bottom-right squares. Lists of one or two squares pass
            // without checking. Longer lists pass only if their count equals the rectangle's area
            // and every (row, column) pair inside it is present. Null or empty lists fail.
            int pY = p.Y;
            int uY = u.Y;
            int pX = p.X;
            int uX = u.X;

            if (zeri != null)
            {
                if (zeri.Count() > 0)
                {
                    // Example: corners (0,0) and (1,2) need 6 squares. Five squares in an L fail
                    // the count check, and six squares with a duplicate leave a gap that fails the
                    // lookup below.
                    if (zeri.Count() < 3)
                        return true;

                    int altezza = uY-pY+1;
                    int lunghezza = uX-pX+1;

                    if (zeri.Count() == altezza * lunghezza)
                    {
                        CellaVuotaView scorri = p;
                        //double for per controllare se ci sono tutte le coordinate.
                        for (int i = 0; i < altezza; i++)
                        {
                            int rigaY = pY + i;
                            for (int j = 0; j < lunghezza; j++)
                            {
                                int colonnaX = pX + j;
                                // Each lookup scans the whole list, so the check costs the area
                                // times the list length.
                                scorri = zeri.FirstOrDefault(z => z.Y == rigaY && z.X == colonnaX);
                                if (scorri == null)
                                    return false;
                            }
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;

        }

        /// <summary>
        /// Prende i due angoli delle celle presenti in una lista gia' passata come argomento.
        /// </summary>
        /// <param name="punti">punti da controllare</param>
        /// <returns>ritorna i vertici della cella i quali sono angoli sup/sx e inf/dx.</returns>
        public CellaVuotaView[] getAngoli(List<CellaVuotaView> punti)
        {
            // Returns [top-left, bottom-right]. A square replaces the top-left pick when both its
            // row and column are not greater. Otherwise it replaces the bottom-right pick when
            // both are not smaller. For (row, column) squares (2,3), (2,4), (3,3), (3,4) this
            // yields (2,3) and (3,4).
            CellaVuotaView[] ret = new CellaVuotaView[2];
            if (punti != null)
            {
                // A single square is returned as both corners, so the list must hold at least one
                // element. A null list returns null.
                if (punti.Count() >= 2 && punti.Count() != 0)
                {
                    ret[0] = punti[0];
                    ret[1] = punti[0];

                    for (int i = 0; i < punti.Count(); i++)
                    {
                        if ((punti[i].Y <= ret[0].Y) && ((punti[i].X <= ret[0].X)))
                            ret[0] = punti[i];
                        else if ((punti[i].Y >= ret[1].Y) && ((punti[i].X >= ret[1].X)))
                            ret[1] = punti[i];
                    }
                }
                else
                    ret[0] = ret[1] = punti[0];

                return ret;
            }
            else
                return null;
        }
        #endregion

        #region Button Creazione Cella End

        /// <summary>
        /// Crea una cella in base all'insieme di zeri che sono agli estremi.
        /// </summary>
        /// <param name="altoSinista">primo estremo</param>
        /// <param name="bassoDestra">secondo estremo</param>
        /// <param name="automatica">se il messaggio deve chiudersi da so</param>
        /// <param name="ctx">contesto dell'app</param>
        /// <returns></returns>
        public bool CreaCella(CellaVuotaView altoSinista, CellaVuotaView bassoDestra, bool automatica, Context ctx, bool incolla)
        {

            // CreaLista turns the two corner squares into the list of squares between them, and
            // the automatica flag is passed on to it. A null list skips all the work. Every path
            // returns false.
            CellaView cella = new CellaView(ctx);

            List<CellaVuotaView> l = grigliaVuota.CreaLista(altoSinista, bassoDestra,
                automatica, ctx);

            if (l != null)
            {
                cella = NuovaCella(l, 0, true, ctx);
                
                // Paste mode: the previously selected cell is deselected, and the new one becomes
                // cellaSelezionata so that incollaContenuto copies GrigliaUtils.copiata into it.
                // onClick then runs on it.
                if (incolla)
                {
                    if (GrigliaUtils.cellaSelezionata != null && GrigliaUtils.cellaSelezionata.Selected) GrigliaUtils.cellaSelezionata.Selected = false;
                    GrigliaUtils.cellaSelezionata = cella;
                    GrigliaUtils.cellaSelezionata.Selected = true;
                    incollaContenuto(ctx);
                    GrigliaUtils.cellaSelezionata.onClick();
                }

                // The undo operation carries a serializable snapshot taken after any paste. It is
                // recorded whenever the list was non-null.
                GrigliaUtils.parent.AddOperation(OperationType.CreaCellaAutomatica, cella.toSerializable(), null);
            }
            return false;

        }

        public CellaView creaEPrendiCella(CellaVuotaView altoSinista, CellaVuotaView bassoDestra, Context ctx)
        {

            // Builds a cell between two corners like CreaCella with automatica true, but records
            // no operation and pastes nothing. It returns the view, whose Id is -1 if the shape
            // failed, or null when CreaLista gives no list.
            CellaView cella = new CellaView(ctx);

            List<CellaVuotaView> l = grigliaVuota.CreaLista(altoSinista, bassoDestra,
                true, ctx);

            if (l != null)
            {
                cella = NuovaCella(l, 0, true, ctx);

                return cella;
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Carica una cella da una cella serializzata posizionandola nella griglia corrente specificata.
        /// In questo metodo NON viene passata la Xmlstruttura di riferimento, 
        /// quindi le risorse vengono copiate in Resources/Images/grid.name
        /// </summary>
        /// <param name="daCaricare">Cella serializzata da caricare.</param>
        /// <param name="ctx">Contesto dell'app.</param>
        public void caricaCella(Cell daCaricare, Context ctx)
        {

            // Two throwaway squares carry only the serialized First and Last coordinates into
            // CreaLista, which returns the grid's own squares between them.
            CellaVuotaView altoSinistra = new CellaVuotaView(ctx);
            altoSinistra.Y = daCaricare.First.Y;
            altoSinistra.X = daCaricare.First.X;

            CellaVuotaView bassoDestra = new CellaVuotaView(ctx);
            bassoDestra.Y = daCaricare.Last.Y;
            bassoDestra.X = daCaricare.Last.X;

            CellaView cella = new CellaView(ctx);

            List<CellaVuotaView> l = grigliaVuota.CreaLista(altoSinistra, bassoDestra,
                true, ctx);

            if (l != null)
                cella = NuovaCella(l, 0, true, ctx);

            // cloneByCella copies the serialized content onto the placed view, passing the grid
            // name so resources are resolved under this grid.
            CellaView clonata = cella.cloneByCella(daCaricare, name);
        }

        /// <summary>
        /// Mostra di nuovo le celle.
        /// </summary>
        /// <param name="ctx">contesto della vista.</param>
        public void modificaCella(Context ctx)
        {
            // Dissolves every cell, starting from the last: its covered squares become visible,
            // selected and appended to the selection, then the view leaves the grid view and
            // viewCelle. The loop ends when viewCelle is empty.
            while (viewCelle.Count > 0)
            {
                CellaView cell = viewCelle[viewCelle.Count -1];

                if (cell != null)
                {

                    for (int i = cell.Primo.Y; i <= cell.Ultimo.Y; i++)
                        for (int j = cell.Primo.X; j <= cell.Ultimo.X; j++)
                        {
                            grigliaVuota.griglia[i, j].Visibility = ViewStates.Visible;
                            grigliaVuota.griglia[i, j].Selected = true;
                            GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[i, j]);
                        }

                    ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).RemoveView(cell);
                    viewCelle.Remove(cell);

                    GrigliaUtils.cellaSelezionata = null;
                    // The selected cell is cleared and the buttons reset once for each removed
                    // cell.
                    GrigliaUtils.parent.ChangeButtons(false);
                }
            }
        }

        /// <summary>
        /// Mostra di nuovo le celle.
        /// </summary>
        /// <param name="ctx">contesto della vista.</param>
        public void modificaCellaCorr(Context ctx)
        {
            // Does the same for the selected cell only, leaving its squares selected so they can
            // be regrouped into a new cell.
            CellaView cell = GrigliaUtils.cellaSelezionata;

            if (cell != null)
            {
                for (int i = cell.Primo.Y; i <= cell.Ultimo.Y; i++)
                    for (int j = cell.Primo.X; j <= cell.Ultimo.X; j++)
                    {
                        grigliaVuota.griglia[i, j].Visibility = ViewStates.Visible;
                        grigliaVuota.griglia[i, j].Selected = true;
                        GrigliaUtils.celleVuoteSelezionate.Add(grigliaVuota.griglia[i, j]);
                    }
                // The operation records a snapshot of the cell with a false flag before the view
                // is removed. cellaSelezionata still points at the removed view afterwards.
                GrigliaUtils.parent.AddOperation(OperationType.ModificaDimensioneCella, cell.toSerializable(),
                     new object[] { false });
                ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).RemoveView(cell);
                viewCelle.Remove(cell);

                GrigliaUtils.parent.ChangeButtons(false);

            }
        }


        /// <summary>
        /// Toglie l'effetto grafico alla selezione.
        /// </summary>
        /// <param name="ctx">contesto della vista.</param>
        public void eliminaCella(Context ctx)
        {
            //cella attuale da eliminare
            CellaView cell = GrigliaUtils.cellaSelezionata;

            // Deletes the selected cell. Its squares are shown and deselected, but not added to
            // the selection.
            if (cell != null)
            {
                for (int i = cell.Primo.Y; i <= cell.Ultimo.Y; i++)
                    for (int j = cell.Primo.X; j <= cell.Ultimo.X; j++)
                    {
                        grigliaVuota.griglia[i, j].Visibility = ViewStates.Visible;
                        grigliaVuota.griglia[i, j].Selected = false;
                    }
                ((ViewGroup)(GrigliaUtils.grigliaViewAttuale)).RemoveView(cell);
                viewCelle.Remove(cell);

                // IDs are renumbered to list indices, so every cell after the removed one gets an
                // ID one lower.
                for (int i = 0; i < viewCelle.Count; i++)
                    viewCelle[i].ID = i;

                // The selection is cleared unless the removed cell's type is Vuota.
                if (GrigliaUtils.cellaSelezionata.tipo != TipoCella.Vuota)
                    GrigliaUtils.cellaSelezionata = null;

                GrigliaUtils.parent.ChangeButtons(false);

            }
        }

        /// <summary>
        /// Incolla il contenuto copiato da una cella ad un'altra.
        /// </summary>
        /// <param name="ctx">contesto corrente.</param>
        public void incollaContenuto(Context ctx)
        {
            // Copies the content of GrigliaUtils.copiata into cellaSelezionata.
            if (GrigliaUtils.cellaSelezionata != null)
            {
                // The paste is refused with an alert when all three hold: the copied type is not
                // Vuota, the target's type is at or below TipoCella.Vuota in enum order, and
                // BancoPresente finds a view of the copied type's family already on the grid.
                if (GrigliaUtils.copiata.tipo != TipoCella.Vuota
                    && GrigliaUtils.cellaSelezionata.tipo <= TipoCella.Vuota
                    && BancoPresente(GrigliaUtils.copiata.tipo))
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertPasteTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgJustOneBench), false, (res) => { }, ctx);
                else
                {
                    // Fields are copied one by one, so a field added to CellaView must also be
                    // added here to be pasted.
                    GrigliaUtils.cellaSelezionata.tipo = GrigliaUtils.copiata.tipo;
                    GrigliaUtils.cellaSelezionata.testo = GrigliaUtils.copiata.testo;

                    if (GrigliaUtils.copiata.pathImmagine != null && File.Exists(GrigliaUtils.copiata.pathImmagine))
                    {

                        // The image is copied to a new file in the grid's Tmp folder, named sfondo
                        // plus a new Guid and the source extension, so the two cells never share a
                        // file. When the copied path is null or does not exist, the target's image
                        // is cleared instead.
                        Java.IO.File f = new Java.IO.File(GrigliaUtils.pathStrutture + "/Griglie/" + name + "/Tmp/");
                        f.Mkdirs();
                        Java.IO.File tmp = new Java.IO.File(string.Format(f.Path + "/sfondo{0}." + DialogUtils.GetEstensione(GrigliaUtils.copiata.pathImmagine), Guid.NewGuid()));
                        tmp.CreateNewFile();

                        File.Copy(GrigliaUtils.copiata.pathImmagine, tmp.Path, true);
                        GrigliaUtils.cellaSelezionata.pathImmagine = tmp.Path;
                    }
                    else
                    {
                        GrigliaUtils.cellaSelezionata.pathImmagine = "";
                    }
                    GrigliaUtils.cellaSelezionata.nascosta = GrigliaUtils.copiata.nascosta;
                    GrigliaUtils.cellaSelezionata.selezionabile = GrigliaUtils.copiata.selezionabile;
                    GrigliaUtils.cellaSelezionata.scansionabile = GrigliaUtils.copiata.scansionabile;
                    GrigliaUtils.cellaSelezionata.ShareInfo = GrigliaUtils.copiata.ShareInfo;
                    GrigliaUtils.cellaSelezionata.scrittura_banco = GrigliaUtils.copiata.scrittura_banco;
                    GrigliaUtils.cellaSelezionata.posizioneTesto = GrigliaUtils.copiata.posizioneTesto;
                    GrigliaUtils.cellaSelezionata.Xml_tipoFont = GrigliaUtils.copiata.Xml_tipoFont;
                    GrigliaUtils.cellaSelezionata.textColor = GrigliaUtils.copiata.textColor;
                    GrigliaUtils.cellaSelezionata.SovraImpressa = GrigliaUtils.copiata.SovraImpressa;
                    GrigliaUtils.cellaSelezionata.Xml_sizeFont = GrigliaUtils.copiata.Xml_sizeFont;
                    GrigliaUtils.cellaSelezionata.coloreSfondoBanco = GrigliaUtils.copiata.coloreSfondoBanco;
                    GrigliaUtils.cellaSelezionata.stilePredefinito = GrigliaUtils.copiata.stilePredefinito;
                    GrigliaUtils.cellaSelezionata.stile = GrigliaUtils.copiata.stile;
                    // Commands are copied list by list, so later edits to one cell's command lists
                    // do not reach the other cell.
                    GrigliaUtils.cellaSelezionata.comandi = new List<List<string>>();
                    foreach (List<string> comando in GrigliaUtils.copiata.comandi)
                    {
                        GrigliaUtils.cellaSelezionata.comandi.Add(new List<string>(comando));
                    }
                    GrigliaUtils.cellaSelezionata.verticale = GrigliaUtils.copiata.verticale;
                    GrigliaUtils.cellaSelezionata.barrato = GrigliaUtils.copiata.barrato;
                    GrigliaUtils.cellaSelezionata.bold = GrigliaUtils.copiata.bold;
                    GrigliaUtils.cellaSelezionata.italic = GrigliaUtils.copiata.italic;
                    GrigliaUtils.cellaSelezionata.underline = GrigliaUtils.copiata.underline;

                    GrigliaUtils.cellaSelezionata.riempiContenuti = GrigliaUtils.copiata.riempiContenuti;
                    GrigliaUtils.cellaSelezionata.riempiForma = GrigliaUtils.copiata.riempiForma;
                    GrigliaUtils.cellaSelezionata.mantieniProporzioni = GrigliaUtils.copiata.mantieniProporzioni;

                    GrigliaUtils.cellaSelezionata.primoDisegno = true;
                    GrigliaUtils.cellaSelezionata.Invalidate();
                }
            }
            else
            {
                if (GrigliaUtils.cellaSelezionata == null)
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertPasteTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgSelectCellToPaste), false, (res) => { }, ctx);
                else
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertPasteTitle),
                    ctx.Resources.GetString(Resource.String.alertMsgJustOneBench), false, (res) => { }, ctx);
            }


        }

        /// <summary>
        /// Incolla forma clonando grandezza quadrato evidenziato.
        /// </summary>
        /// <param name="ctx">Contesto app.</param>
        public void incollaForma(Context ctx)
        {
            // The last selected square becomes the paste anchor and top-left corner. The copied
            // cell's span gives the offsets to the bottom-right corner.
            if (GrigliaUtils.celleVuoteSelezionate.Count > 0)
            {
                var dx = GrigliaUtils.celleVuoteSelezionate[GrigliaUtils.celleVuoteSelezionate.Count - 1];
                var rows = GrigliaUtils.copiata.Ultimo.Y - GrigliaUtils.copiata.Primo.Y;
                var cols = GrigliaUtils.copiata.Ultimo.X - GrigliaUtils.copiata.Primo.X;

                // The far corner must lie inside the current counts. A copied cell over rows 2..4
                // and columns 1..2 gives offsets 2 and 1, so in a 10 by 16 grid an anchor at row 8
                // fails because 8 + 2 is not below 10.
                if (dx.Y + rows < grigliaVuota.nRigheAttuali && dx.X + cols < grigliaVuota.nColonneAttuali)
                {
                    CellaVuotaView o = grigliaVuota.griglia[dx.Y + rows, dx.X + cols];

                    bool result = CreaCella(dx, o, true, ctx, true);
                }
                else
                    DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertPasteTitle),
                        ctx.Resources.GetString(Resource.String.alertMsgLargeToPaste), false, (res) => { }, ctx);
            }
            else
                DialogUtils.UndismissableAlert(ctx.Resources.GetString(Resource.String.alertPasteTitle),
                            ctx.Resources.GetString(Resource.String.alertMsgSelectBoxToPaste), false, (res) => { }, ctx);
        }

        /// <summary>
        /// Builds a preset layout chosen by (x, y) from fixed square coordinates and returns the
        /// last cell created. An unmatched pair returns a new, unplaced view. The coordinates are
        /// absolute, so each preset assumes a grid at least as large as the highest row and column
        /// it reads.
        /// </summary>
        public CellaView creaPredefinite(GrigliaView r, int x, int y, Context ctx)
        {
            CellaVuotaView prima, ultima;
            //1x1
            CellaView c = new CellaView(ctx);
            // 1x1 covers [0,0] to [9,15], the whole of a 10 by 16 grid.
            if (x == 1 && y == 1)
            {
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[9, 15];
                return creaEPrendiCella(prima, ultima, ctx);
            }
            else if (x == 2 && y == 1)
            {

                // Two halves side by side, columns 0..7 and 8..15; only the right half is
                // returned.
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[9, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 8];
                ultima = grigliaVuota.griglia[9, 15];
                return creaEPrendiCella(prima, ultima, ctx);
            }
            else if (x == 2 && y == 2)
            {
                // Four quarters, rows 0..4 and 5..9 by columns 0..7 and 8..15.
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[4, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 8];
                ultima = grigliaVuota.griglia[4, 15];
                c = creaEPrendiCella(prima, ultima, ctx);

                prima = grigliaVuota.griglia[5, 0];
                ultima = grigliaVuota.griglia[9, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[5, 8];
                ultima = grigliaVuota.griglia[9, 15];
                return creaEPrendiCella(prima, ultima, ctx);
            }
            else if (x == 3 && y == 2)
            {
                // Two rows of three blocks, each six columns wide. Column 17 is read, so the grid
                // needs at least 18 columns.
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[4, 5];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 6];
                ultima = grigliaVuota.griglia[4, 11];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 12];
                ultima = grigliaVuota.griglia[4, 17];
                c = creaEPrendiCella(prima, ultima, ctx);

                prima = grigliaVuota.griglia[5, 0];
                ultima = grigliaVuota.griglia[9, 5];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[5, 6];
                ultima = grigliaVuota.griglia[9, 11];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[5, 12];
                ultima = grigliaVuota.griglia[9, 17];
                return creaEPrendiCella(prima, ultima, ctx);
            }
            else if (x == 4 && y == 3)
            {
                // Rows 0..11 hold three rows of four 4 by 4 blocks. Row 12 then gets three one-row
                // pieces at columns 0..2, 6..9 and 13..15, so the grid needs at least 13 rows.
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[3, 3];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 4];
                ultima = grigliaVuota.griglia[3, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 8];
                ultima = grigliaVuota.griglia[3, 11];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[0, 12];
                ultima = grigliaVuota.griglia[3, 15];
                c = creaEPrendiCella(prima, ultima, ctx);

                prima = grigliaVuota.griglia[4, 0];
                ultima = grigliaVuota.griglia[7, 3];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[4, 4];
                ultima = grigliaVuota.griglia[7, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[4, 8];
                ultima = grigliaVuota.griglia[7, 11];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[4, 12];
                ultima = grigliaVuota.griglia[7, 15];
                c = creaEPrendiCella(prima, ultima, ctx);

                prima = grigliaVuota.griglia[8, 0];
                ultima = grigliaVuota.griglia[11, 3];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[8, 4];
                ultima = grigliaVuota.griglia[11, 7];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[8, 8];
                ultima = grigliaVuota.griglia[11, 11];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[8, 12];
                ultima = grigliaVuota.griglia[11, 15];
                c = creaEPrendiCella(prima, ultima, ctx);

                prima = grigliaVuota.griglia[12, 0];
                ultima = grigliaVuota.griglia[12, 2];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[12, 6];
                ultima = grigliaVuota.griglia[12, 9];
                c = creaEPrendiCella(prima, ultima, ctx);
                prima = grigliaVuota.griglia[12, 13];
                ultima = grigliaVuota.griglia[12, 15];
                return creaEPrendiCella(prima, ultima, ctx);
            }
            else if (x == 8 && y == 4)// LFRB
            {
                // Below a two-row band, 2 by 2 blocks start at every even row from 2 and every
                // even column. Each block also reads row i + 1 and column j + 1, so both counts
                // should be even.
                for (int i = 2; i < grigliaVuota.nRigheAttuali; i = i + 2)
                {
                    for (int j = 0; j < grigliaVuota.nColonneAttuali; j = j + 2)
                    {
                        prima = grigliaVuota.griglia[i, j];
                        ultima = grigliaVuota.griglia[i + 1, j + 1];
                        c = creaEPrendiCella(prima, ultima, ctx);
                    }
                }
                // The band over rows 0..1 and columns 0..15 is built last, so it is the cell
                // returned.
                prima = grigliaVuota.griglia[0, 0];
                ultima = grigliaVuota.griglia[1, 15];
                c = creaEPrendiCella(prima, ultima, ctx);
                // creaEPrendiCella returns null when CreaLista gives no list, and only a created
                // band is typed BancoTesto.
                if (c != null)
                {
                    c.tipo = TipoCella.BancoTesto;
                }

                return c;


            }
            else if (x == 8 && y == 5)//tris
            {
                // 2 by 2 blocks cover the whole grid from row 0; the last block is returned.
                for (int i = 0; i < grigliaVuota.nRigheAttuali; i = i + 2)
                {
                    for (int j = 0; j < grigliaVuota.nColonneAttuali; j = j + 2)
                    {
                        prima = grigliaVuota.griglia[i, j];
                        ultima = grigliaVuota.griglia[i + 1, j + 1];
                        c = creaEPrendiCella(prima, ultima, ctx);
                    }
                }
                return c;
            }
            return c;
        }

        /// <summary>
        /// Invia una richiesta di rimozione del salta griglia.
        /// </summary>
        public void rimuoviSalta()
        {
            // Clears the grid's own jump command, then the jump on every Normal cell that has one.
            rimuoviSalto();
            foreach (var c in cells)
            {
                if (c is Normal)
                {
                    if (((Normal)c).haSaltaGriglia())
                        ((Normal)c).rimpiazzaSalto(null);
                }
            }
        }

        /// <summary>
        /// Salva uno snapshot della griglia nel percorso passato e ne ritorna il path.
        /// </summary>
        /// <returns></returns>
        public string SaveAndGetPathSnapshot(string percorso)
        {
            // Prepares the view for capture: a white background when none is set, every visible
            // square hidden so only the cells show, and no selected cell. The squares are not made
            // visible again here.
            if (GrigliaUtils.grigliaViewAttuale.sfondoPath == "" || GrigliaUtils.grigliaViewAttuale.sfondoPath == null) ((View)GrigliaUtils.grigliaViewAttuale).SetBackgroundColor(Color.White);
                foreach (CellaVuotaView cell in grigliaVuota.griglia)
                {
                    if (cell != null)
                    {
                        if (cell.Visibility == ViewStates.Visible)
                        {
                            cell.Visibility = ViewStates.Invisible;
                        }
                    }
                }
                if (GrigliaUtils.cellaSelezionata != null) {
                    GrigliaUtils.cellaSelezionata.Selected = false;
                    GrigliaUtils.cellaSelezionata.Invalidate();
                    GrigliaUtils.cellaSelezionata = null;
                }
                
            // The grid view's drawing cache provides the bitmap. BitmapUtil writes it as
            // <name>.png under Griglie/<percorso>, and the returned string is whatever SaveScreen
            // gives back.
            string pathTmpScreen = "";
                ((View)GrigliaUtils.grigliaViewAttuale).DrawingCacheEnabled = true;
                // The drawing cache is switched off again before the bitmap is disposed, while
                // still inside the using block.
                using (Android.Graphics.Bitmap bitmap = ((View)GrigliaUtils.grigliaViewAttuale).GetDrawingCache(true))
                {
                    pathTmpScreen = BitmapUtil.SaveScreen(bitmap,
                        GrigliaUtils.pathStrutture + "/Griglie/" + percorso,
                        name + ".png");
                ((View)GrigliaUtils.grigliaViewAttuale).DrawingCacheEnabled = false;
                bitmap.Dispose();

                }

            return pathTmpScreen;
        }

        /// <summary>
        /// Ritorna l'vista della cella cercata per id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CellaView getCellaById(int id)
        {
            // Linear scan on ID; null when no view matches.
            foreach (CellaView c in viewCelle)
            {
                if (c.ID == id)
                    return c;
            }
            return null;
        }

        /// <summary>
        /// Ritorna la lista di nomi di griglie che sono utilizzati per creare i salta griglia.
        /// </summary>
        /// <returns></returns>
        public List<string> GetLinks()
        {
            List<string> links = new List<string>();

            // The grid's own jump counts only when its first element is "Salta a Griglia" or
            // "Salta a Struttura"; its second element is the target name.
            List<string> mySalto = getSalto();
            if (mySalto != null && (mySalto[0] == "Salta a Griglia" || mySalto[0] == "Salta a Struttura" ))
                links.Add(mySalto[1]);

            // Each Normal cell with a non-empty getSalto adds its target, so the same target can
            // appear several times.
            foreach (var c in cells)
            {
                if (c is Normal)
                {
                    if (((Normal)c).getSalto() != "")
                        links.Add(((Normal)c).getSalto());
                }
            }
            return links;
        }

        /// <summary>
        /// In base alle view delle celle, ne crea di serializabili.
        /// </summary>
        public void CellsToSerialize()
        {
            // Rebuilds cells from viewCelle with one serializable subclass per CellaView type,
            // each listed in CELLTYPES. Views of any other type, Vuota included, are skipped and
            // therefore not saved.
            cells = new List<Cell>();

            // cella is replaced on every kept iteration, so this initial Cell is never added.
            Cell cella = new Cell();
            foreach (CellaView v in viewCelle)
            {
                if (v.tipo == TipoCella.Predizione)
                    cella = new PredictionCell(v);
                else if (v.tipo == TipoCella.LiveView)
                    cella = new LiveView(v);
                else if (v.tipo == TipoCella.Normale)
                    cella = new Normal(v);
                else if (v.tipo == TipoCella.BancoTesto)
                    cella = new TextBench(v);
                else if (v.tipo == TipoCella.BancoSimboli)
                    cella = new SymbolBench(v);
                else if (v.tipo == TipoCella.BancoCalcoli)
                    cella = new CalcBench(v);
                else if (v.tipo == TipoCella.BancoMultimedia)
                    cella = new MediaBench(v);
                else
                    continue;

                // Each saved cell's ShareInfo is marked edited, or a new one is created stamped
                // with the current time.
                if (cella.ShareInfo != null) cella.ShareInfo.Edited();
                else
                {
                    cella.ShareInfo = new ShareInfo();
                    cella.ShareInfo.Created(DateTime.Now);
                }
                    

                cells.Add(cella);
            }
        }

        /// <summary>
        /// Salva su un file i riferimenti tra salta tra griglie corrette attualmente oppure rimuove il path prec e successivo.
        /// </summary>
        public void SaveLinks()
        {
            //qui ho il dictionary che mi serve
            Dictionary<string, List<int>> gridLinks = new Dictionary<string, List<int>>();
            // Reads cells, so CellsToSerialize must have run first. gridLinks maps each jump
            // target name to the IDs of Normal cells jumping there. shapeLinks maps each style ID
            // other than -1 to the IDs of cells using it.
            Dictionary<int, List<int>> shapeLinks = new Dictionary<int, List<int>>();
            foreach (var c in cells)//celle definizione
            {
                if (c is Normal)
                {
                    //scelgo i salvataggi di link per griglia
                    if (((Normal)c).getSalto() != "")
                        if (gridLinks.Keys.Contains(((Normal)c).getSalto()))
                            gridLinks[((Normal)c).getSalto()].Add(c.ID);
                        else
                            gridLinks.Add(((Normal)c).getSalto(),
                                new List<int>(new int[] { c.ID }));

                    //scelgo i salvataggi di link per forma
                    if (((Normal)c).style.ID != -1)
                        if (shapeLinks.Keys.Contains(((Normal)c).style.ID))
                            shapeLinks[((Normal)c).style.ID].Add(c.ID);
                        else
                            shapeLinks.Add(((Normal)c).style.ID,
                                new List<int>(new int[] { c.ID }));
                }

            }

            //per ultima cella, settata nei comandi di griglia
            if (haSalta())
            {
                // The grid's own jump is stored under its target with -1 as the ID. Cells 3 and 5
                // plus the grid all jumping to "B" give "B" -> [3, 5, -1].
                if (getSalto() != null && getSalto().Count > 1)
                    if (gridLinks.Keys.Contains(getSalto()[1]))
                        gridLinks[getSalto()[1]].Add(-1);
                    else
                        gridLinks.Add(getSalto()[1],
                            new List<int>(new int[] { -1 }));
            }


            //rimuovo tutti i salvataggi di riferimenti ad altre griglie preventivamente
            string basePath = GrigliaUtils.pathStrutture + "/Griglie/" + name;
            // Both folders are deleted before writing, so a target that is no longer used leaves
            // no file behind.
            if (Directory.Exists(basePath + "/Jumps/"))
                Directory.Delete(basePath + "/Jumps/", true);

            if (Directory.Exists(basePath + "/Shapes/"))
                Directory.Delete(basePath + "/Shapes/", true);

            //salvo i link di griglia
            foreach (var key in gridLinks)
            {
                // One file is written per target through JumpLinkManager.Salva, and one per style
                // ID through ShapeLinkManager below.
                JumpLinkManager jlm = new JumpLinkManager();

                jlm.Salva(basePath, key.Key, key.Value);


            }

            //salvo i link di forma
            foreach (var key in shapeLinks)
            {
                ShapeLinkManager slm = new ShapeLinkManager();

                slm.Salva(basePath, key.Key, key.Value);


            }
        }

        /// <summary>
        /// Ritorna la lista di id delle celle da ricaricare e salvate nei file di links.
        /// </summary>
        /// <returns></returns>
        public List<int> ReloadJumps()
        {
            Dictionary<string, List<int>> links = new Dictionary<string, List<int>>();//non utilizzata
            List<int> ids = new List<int>();

            // Each file in Jumps names a target grid by its file name without .xml and lists the
            // IDs jumping to it. The folder is created when missing, so the scan then finds
            // nothing.
            string basePath = GrigliaUtils.pathStrutture + "/Griglie/" + name + "/Jumps/";
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            string[] files = Directory.GetFiles(basePath);
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    // The folder prefix is stripped with Replace. This relies on GetFiles
                    // returning paths that begin exactly with basePath as built here.
                    string nomefile = file.Replace(basePath, "");
                    nomefile = nomefile.Replace(".xml", "");
                    // Any exception while reading or applying one file skips the rest of that
                    // file. IDs already added to ids stay there.
                    try
                    {
                        List<int> fromXml = JumpLinkManager.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + name, nomefile);
                        if (fromXml != null)
                        {
                            ids.AddRange(fromXml);
                            foreach (var c in cells)
                            {
                                if (c is Normal)
                                {//metto un comando dove l'id è uguale a quello salvato in lista
                                    if (fromXml.Contains(c.ID))
                                    {
                                        Normal n = (Normal)c;
                                        // Matching Normal cells get a "Salta a Griglia" command to
                                        // this target, replacing their current jump.
                                        n.rimpiazzaSalto(new Command("Salta a Griglia",
                                            new List<string>(new string[] { nomefile })));
                                    }
                                    
                                }
                            }
                        }
                        // -1 in the list marks the grid's own jump. It is restored through
                        // rimpiazzaSalto, which only replaces a jump command the grid already has.
                        if (fromXml.Contains(-1))
                        {
                            rimpiazzaSalto(new List<string>(new string[] { "Salta a Griglia",
                                nomefile }));
                        }

                    }
                    catch (Exception e)
                    {
                        //non ho nulla da fare ma il file e' corrotto
                    }
                    
                }
            }
            return ids;
        }

        /// <summary>
        /// Ricarica le shapes e le ritorna quelle che esistono (hanno già corrispondente)
        /// </summary>
        /// <returns></returns>
        public List<int> ReloadShapes()
        {
            Dictionary<int, List<int>> links = new Dictionary<int, List<int>>();
            List<int> ids = new List<int>();

            // Each file in Shapes is named after a style ID and lists cell IDs. Matching Normal
            // cells get that style ID. The folder is created when missing.
            string basePath = GrigliaUtils.pathStrutture + "/Griglie/" + name + "/Shapes/";
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            string[] files = Directory.GetFiles(basePath);
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    string nomefile = file.Replace(basePath, "");
                    nomefile = nomefile.Replace(".xml", "");
                    try
                    {
                        List<int> fromXml = ShapeLinkManager.Carica(GrigliaUtils.pathStrutture + "/Griglie/" + name, nomefile);
                        ids.AddRange(fromXml);
                        if (fromXml != null)
                            foreach (var c in cells)
                            {
                                if (c is Normal)
                                {//metto un comando dove l'id è uguale a quello salvato in lista
                                    if (fromXml.Contains(c.ID))
                                    {
                                        // A file name that does not parse as an integer leaves the
                                        // style unchanged for that cell.
                                        try{
                                        ((Normal)c).style.ID = new Java.Lang.Integer(nomefile).IntValue();}
                                        catch{}
                                    }
                                        
                                }
                            }
                        
                    }
                    catch (Exception e)
                    {
                        //non ho nulla da fare ma il file e' corrotto
                    }

                }
            }
            return ids;
        }

        public void ReloadLinks()
        {
            // Runs both reloads and then clears whatever the files do not back. The result depends
            // on cells already being deserialized.
            List<int> jumpers = ReloadJumps();
            List<int> styled = ReloadShapes();

            // A Normal cell whose ID appears in no Jumps file loses its jump. One whose ID appears
            // in no Shapes file gets style ID -1.
            foreach (Cell c in cells)
            {
                if(c is Normal)
                {
                    if (!jumpers.Contains(c.ID) && ((Normal)c).haSaltaGriglia())
                    {//se la cella non contiene riferimenti e ha un salto ce lo tolgo
                        // questo accade quando il salto della griglia s'e salvato 
                        //in un file invece di un altro e non abbiamo più il riferimento
                        //sbagliato
                        ((Normal)c).rimpiazzaSalto(null);
                    }
                    if (!styled.Contains(c.ID) && ((Normal)c).style.ID != -1)
                    {
                        //se la cella contiene riferimento e non ha nulla la reset
                        ((Normal)c).style.ID = -1;
                    }
                }
            }

            //ultimo caso di controllo per il comando della griglia
            if (!jumpers.Contains(-1) && (getSalto() != null))
            {
                // The grid's own command is removed when -1 is in no Jumps file, the command has
                // at least two elements, the first is not "Salta a Precedente" and the second is
                // not "Salta a Successiva".
                if (getSalto().Count >= 2 && (getSalto()[0] != "Salta a Precedente"
                    && getSalto()[1] != "Salta a Successiva"))
                    rimuoviSalto();
            }
        }

        /// <summary>
        /// Ritorna le risposte corrette per le celle predizione.
        /// </summary>
        /// <returns></returns>
        public CellaView[] GetOnlyPredictionCells()
        {
            // Returns the Predizione views ordered by IdPrediction ascending. A null viewCelle
            // gives an empty array.
            List<CellaView> res = new List<CellaView>();
            if (viewCelle == null)
            {
                return res.ToArray();
            }

            foreach (CellaView v in viewCelle)
            {
                if (v.tipo == TipoCella.Predizione)
                    res.Add(v);
            }
            // Ties in IdPrediction keep their viewCelle order, because LINQ orderby is a stable
            // sort.
            var r2 = from cv in res orderby cv.IdPrediction ascending select cv;
            return r2.ToArray();
        }

        /// <summary>
        /// Salva la struttura e le eventuali risorse delle cells.
        /// </summary>
        public bool Salva()
        {
            // Saves without copying media or taking a snapshot. It rebuilds cells, refreshes
            // ShareInfo, rewrites the link files, copies the square counts into rows and columns,
            // writes <name>.dgr in Griglie/<name> and drops the Tmp folder.
            string path = "Griglie/" + name;

            if (cells.Count == 0)
                CellsToSerialize();
            else
            {
                cells = new List<Cell>();
                CellsToSerialize();
            }

            if(ShareInfo != null) ShareInfo.Edited();
            else
            {
                ShareInfo = new ShareInfo();
                ShareInfo.Created(DateTime.Now);
            }

            // SaveLinks reads the cells just rebuilt, so it must come after CellsToSerialize.
            SaveLinks();

            if (grigliaVuota != null)
            {
                // rows and columns are updated only from a live grigliaVuota. A grid loaded
                // without views keeps its stored values.
                rows = grigliaVuota.nRigheAttuali;
                columns = grigliaVuota.nColonneAttuali;
            }

            //rimuovo caratteri non validi
            var invalidCharacters = Path.GetInvalidFileNameChars()
                .Concat(Path.GetInvalidPathChars())
                .ToArray();
            // Every character invalid in file names or paths becomes '_', so "a/b" becomes "a_b".
            // path was built before this step, so the folder keeps the earlier name while the file
            // uses the replaced one. SaveLinks also ran with the earlier name.
            for (int i = 0; i < invalidCharacters.Length; i++)
                name = name.Replace(invalidCharacters[i], '_');

            // Any older plain .xml file and the previous .dgr are deleted before the encrypted
            // file is written.
            if (File.Exists(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".xml"))
                File.Delete(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".xml");
            if (File.Exists(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr"))
                File.Delete(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr");
            //mi salvo la condivisione e la struttura della griglia
            CryptedSerializator.Serialize(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr", this,
                             CELLTYPES);

            // The Tmp folder, where pasted images are copied, is removed only after serialization.
            if (Directory.Exists(GrigliaUtils.pathStrutture + "/" +
                path + "/Tmp"))
                Directory.Delete(GrigliaUtils.pathStrutture + "/" + path +
                    "/Tmp/", true);

            return true;
        }

        /// <summary>
        /// Metodo che elimina i temporanei dei files.
        /// </summary>
        public void EliminaFileTemporanei()
        {
            // Deletes tmp.<name>.xml, the Cells folder and the Tmp folder under Griglie/<name>.
            string path = "Griglie/" + name;


            try
            {
                if (File.Exists(GrigliaUtils.pathStrutture + "/"
                + path + "/tmp." + name + ".xml"))
                    File.Delete(GrigliaUtils.pathStrutture + "/"
                    + path + "/tmp." + name + ".xml");

                //Elimino le risorse delle cells serializzate
                if (Directory.Exists(GrigliaUtils.pathStrutture + "/" +
                path + "/Cells"))
                    Directory.Delete(GrigliaUtils.pathStrutture + "/" + path +
                        "/Cells", true);

                //Se esiste la cartella del Tmp, la elimino.
                if (Directory.Exists(GrigliaUtils.pathStrutture + "/" +
                    path + "/Tmp"))
                    Directory.Delete(GrigliaUtils.pathStrutture + "/" + path +
                        "/Tmp", true);

            }
            catch (Exception e)
            {
                // The first failure stops the remaining deletions and is logged with the
                // exception's message and Data.
                DialogUtils.SaveError(GetType().ToString(), e.Message + "\n" + e.Data);
            }
        }

        /// <summary>
        /// Salva la struttura e le eventuali risorse delle cells.
        /// </summary>
        public bool Salva(bool requestSnapshot)
        {
            // Full save: creates the grid folder, copies media, optionally copies the background
            // and captures a preview, then clears temporary files and writes <name>.dgr.
            string path = "Griglie/" + name;

            if (!Directory.Exists(GrigliaUtils.pathStrutture + "/" + path))
                Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/" + path);

            // Media are copied first, so image paths in viewCelle already point into the grid
            // folder when CellsToSerialize reads them.
            SalvaFileMultimediali(GrigliaUtils.pathStrutture + "/" + path);

            if (requestSnapshot)
            {
                //richiesta snapshot per una preview
                if (GrigliaUtils.grigliaViewAttuale.sfondoPath != null && DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath) != "")
                {
                    // The background is copied only when its path is not already
                    // Immagini/sfondo.<ext> in this grid folder.
                    if (GrigliaUtils.grigliaViewAttuale.sfondoPath != GrigliaUtils.pathStrutture + "/" + path +
                        "/Immagini/" + "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath))
                    {
                        if (!Directory.Exists(GrigliaUtils.pathStrutture + "/" + path + "/Immagini"))
                            Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/" + path + "/Immagini");

                        Java.IO.File f = new Java.IO.File(GrigliaUtils.pathStrutture + "/" + path +
                        "/Immagini/" + "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath));
                        try
                        {
                            // A background path that no longer exists is cleared on the view,
                            // which makes pathBackground empty below.
                            if (File.Exists(GrigliaUtils.grigliaViewAttuale.sfondoPath))
                            {
                                // Copies in 4096-byte chunks until Read returns -1 at the end of
                                // the stream. Any exception is swallowed by the empty catch.
                                Java.IO.InputStream inStream = new Java.IO.FileInputStream(GrigliaUtils.grigliaViewAttuale.sfondoPath);
                                Java.IO.OutputStream outStream = new Java.IO.FileOutputStream(f.Path);
                                byte[] buffer = new byte[4096];
                                while (true)
                                {
                                    int readByte = inStream.Read(buffer);
                                    if (readByte == -1)
                                        break;
                                    outStream.Write(buffer, 0, readByte);
                                }
                                inStream.Close();
                                outStream.Flush();
                                outStream.Close();
                                outStream = null;
                            }
                            else
                                GrigliaUtils.grigliaViewAttuale.sfondoPath = "";
                        }
                        catch { }

                    }
                    // pathBackground keeps only the file name relative to Immagini, for example
                    // sfondo.png.
                    if (GrigliaUtils.grigliaViewAttuale.sfondoPath != "")
                        pathBackground = "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath);
                    else
                        pathBackground = "";

                }
                else
                {
                    // With no background set, the previously saved file named by pathBackground is
                    // deleted. pathBackground itself keeps its value.
                    if (File.Exists(GrigliaUtils.pathStrutture + "/" + path +
                        "/Immagini/" + pathBackground))
                        File.Delete(GrigliaUtils.pathStrutture + "/" + path +
                        "/Immagini/" + pathBackground);
                }
            }

            // The view's image paths were updated above, so rebuilding cells here picks up the
            // copied media.
            if (cells.Count == 0)
                CellsToSerialize();
            else
            {
                cells = new List<Cell>();
                CellsToSerialize();
            }

            if (ShareInfo != null) ShareInfo.Edited();
            else
            {
                ShareInfo = new ShareInfo();
                ShareInfo.Created(DateTime.Now);
            }

            SaveLinks();

            if (grigliaVuota != null)
            {
                rows = grigliaVuota.nRigheAttuali;
                columns = grigliaVuota.nColonneAttuali;
            }

            //rimuovo caratteri non validi
            var invalidCharacters = Path.GetInvalidFileNameChars()
                .Concat(Path.GetInvalidPathChars())
                .ToArray();
            for (int i = 0; i < invalidCharacters.Length; i++)
                name = name.Replace(invalidCharacters[i], '_');

            //prendo lo screenshot
            if (grigliaVuota != null && grigliaVuota.griglia != null) {
                //lo screenshot viene preso sul thread dell'interfaccia
                GrigliaUtils.parent.RunOnUiThread(() =>
                {
                    // RunOnUiThread runs the capture at once when already on the UI thread and
                    // posts it otherwise, so the snapshot may be written after this method
                    // returns. percorso is the grid name, so the image goes to
                    // Griglie/<name>/<name>.png.
                    SaveAndGetPathSnapshot(name);
                });
            }

            //nb: Metodo che rimuove i vari file temporanei
            EliminaFileTemporanei();

            // Temporary files, including the Tmp copies of pasted images, are removed before the
            // .dgr is replaced.
            if (File.Exists(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr"))
                File.Delete(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr");
            //mi salvo la condivisione e la struttura della griglia
            CryptedSerializator.Serialize(GrigliaUtils.pathStrutture + "/"
                + path + "/" + name + ".dgr", this,
                             CELLTYPES);



            if (Directory.Exists(GrigliaUtils.pathStrutture + "/" +
                name + "/Tmp"))
                Directory.Delete(GrigliaUtils.pathStrutture + "/" + name +
                    "/Tmp/", true);

            return true;
        }

        /// <summary>
        /// Salva le risorse multimediali se necessario.
        /// </summary>
        public void SalvaFileMultimediali(string percorso)
        {
            CellaView c;
            // For each view, an image is copied into <percorso>/Immagini under the view's ID: ID 4
            // with a .jpg source gives Immagini/4.jpg, and the view is repointed there. An image
            // already at that path is left alone, and a missing source clears the path.
            for (int i = 0; i < viewCelle.Count; i++)
            {
                c = viewCelle[i];


                if (c.pathImmagine != null && c.pathImmagine != "")
                {
                    string dir = percorso + "/Immagini";

                    string stringTmp = dir + "/"
                        + c.ID + "." + DialogUtils.GetEstensione(c.pathImmagine);

                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);

                    //metto l'immagine con indice.estensione
                    if (c.pathImmagine != stringTmp)
                    {
                        //controllo che esista altrimenti non setto nulla.
                        if (File.Exists(c.pathImmagine))
                        {
                            // Because IDs follow list position, renumbering can give a view a new
                            // target name, so an existing file there is deleted before copying.
                            if (File.Exists(stringTmp))
                                File.Delete(stringTmp);
                            File.Copy(c.pathImmagine, stringTmp);
                            viewCelle[i].pathImmagine = stringTmp;
                        }
                        else
                            c.pathImmagine = "";
                    }

                }
                // Sounds the view names are copied from Appunti under pathBase into the grid's
                // Suoni folder, only when missing there and present in Appunti. This folder is
                // built from pathStrutture and name, not from percorso.
                List<string> suoni = c.GetNomiSuoni();
                if (suoni != null && suoni.Count > 0)
                {//salvo i suoni
                    string basepath = GrigliaUtils.pathStrutture + "/Griglie/" + name + "/Suoni/";
                    foreach (string nomesuono in suoni)
                        if (!File.Exists(basepath + nomesuono))
                            //se non esiste il suono nella cartella della griglia copiamolo
                            if (File.Exists(GrigliaUtils.pathBase + "/Appunti/" + nomesuono))
                            {
                                if (!Directory.Exists(basepath))
                                    Directory.CreateDirectory(basepath);
                                File.Copy(GrigliaUtils.pathBase + "/Appunti/" + nomesuono, basepath + nomesuono);
                            }
                }
            }
        }

        /// <summary>
        /// Metodo che salva il tmp, al contrario dell'opzione di salva di main;
        /// viene usato quando la griglia viene creata da home.
        /// </summary>
        /// <returns></returns>
        public bool SalvataggioTemporaneo()
        {
            // Follows the same steps as Salva(true) without the snapshot or the temporary-file
            // cleanup, and writes tmp.<name>.dgr, the file CaricaTmp reads.
            string path = "Griglie/" + name;

            if (!Directory.Exists(GrigliaUtils.pathStrutture + "/" + path))
                Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/" + path);

            SalvaFileMultimediali(GrigliaUtils.pathStrutture + "/" + path);

            //saltiamo lo screenshot
            if (GrigliaUtils.grigliaViewAttuale.sfondoPath != null && DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath) != "")
            {
                if (GrigliaUtils.grigliaViewAttuale.sfondoPath != GrigliaUtils.pathStrutture + "/" + path +
                    "/Immagini/" + "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath))
                {
                    if (!Directory.Exists(GrigliaUtils.pathStrutture + "/" + path + "/Immagini"))
                        Directory.CreateDirectory(GrigliaUtils.pathStrutture + "/" + path + "/Immagini");

                    Java.IO.File f = new Java.IO.File(GrigliaUtils.pathStrutture + "/" + path +
                    "/Immagini/" + "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath));
                    try
                    {
                        Java.IO.InputStream inStream = new Java.IO.FileInputStream(GrigliaUtils.grigliaViewAttuale.sfondoPath);
                        Java.IO.OutputStream outStream = new Java.IO.FileOutputStream(f.Path);
                        byte[] buffer = new byte[4096];
                        while (true)
                        {
                            int readByte = inStream.Read(buffer);
                            if (readByte == -1)
                                break;
                            outStream.Write(buffer, 0, readByte);
                        }
                        inStream.Close();
                        outStream.Flush();
                        outStream.Close();
                        outStream = null;
                    }
                    catch { }

                }
                // pathBackground is set to the relative name even if the copy above failed.
                pathBackground = "sfondo." + DialogUtils.GetEstensione(GrigliaUtils.grigliaViewAttuale.sfondoPath);

            }

            if (cells.Count == 0)
                CellsToSerialize();
            else
            {
                cells = new List<Cell>();
                CellsToSerialize();
            }

            if (ShareInfo != null) ShareInfo.Edited();
            else
            {
                ShareInfo = new ShareInfo();
                ShareInfo.Created(DateTime.Now);
            }

            SaveLinks();

            if (grigliaVuota != null)
            {
                rows = grigliaVuota.nRigheAttuali;
                columns = grigliaVuota.nColonneAttuali;
            }

            //rimuovo caratteri non validi
            var invalidCharacters = Path.GetInvalidFileNameChars()
                .Concat(Path.GetInvalidPathChars())
                .ToArray();
            for (int i = 0; i < invalidCharacters.Length; i++)
                name = name.Replace(invalidCharacters[i], '_');



            // Only the tmp file is replaced; any saved <name>.dgr is left as it is.
            if (File.Exists(GrigliaUtils.pathStrutture + "/"
                + path + "/tmp." + name + ".dgr"))
                File.Delete(GrigliaUtils.pathStrutture + "/"
                + path + "/tmp." + name + ".dgr");
            //mi salvo la condivisione e la struttura della griglia
            CryptedSerializator.Serialize(GrigliaUtils.pathStrutture + "/"
                + path + "/tmp." + name + ".dgr", this,
                             CELLTYPES);

            return true;
        }

        /// <summary>
        /// Carica la griglia Tmp.
        /// </summary>
        /// <param name="ctx">Contesto dell'app.</param>
        /// <returns>Griglia Tmp.</returns>
        public Grid CaricaTmp(Context ctx)
        {
            // Reads tmp.<name>.dgr for this grid's name and returns a new Grid, leaving this
            // instance unchanged. Returns null when the file is missing or any step throws.
            string path = "Griglie/" + name;
            string fileXML = GrigliaUtils.pathStrutture + "/" + path + "/tmp." + name + ".dgr";

            if (File.Exists(fileXML))
            {
                try
                {

                    Grid griglia = CryptedSerializator.Deserialize<Grid>(fileXML, CELLTYPES);

                    try
                    {
                        if (griglia.ShareInfo == null)
                        {
                            griglia.ShareInfo = new ShareInfo();
                            griglia.ShareInfo.Created(DateTime.Now);
                        }
                    }
                    catch { }

                    griglia.name = name;

                    // The result keeps this name. ReloadLinks runs before ControllaDati so the
                    // views are built from cells whose jumps and styles already match the link
                    // files.
                    griglia.ReloadLinks();

                    // ControllaDati is called on the loaded grid itself, so its viewCelle are
                    // rebuilt from its own cells.
                    griglia.ControllaDati(griglia, ctx);

                    return griglia;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// Salva in una posizione arbitraria dentto base del file system senza copiare snapshot o altre scocciature.
        /// </summary>
        /// <returns></returns>
        public void SalvaSoloXMLin(string pathStruttura)
        {
            // Writes only the .dgr under another base folder, from the current cells without
            // rebuilding them, so CellsToSerialize must already have run. SaveLinks still writes
            // under GrigliaUtils.pathStrutture. Every exception is swallowed.
            try
            {
                SaveLinks();

                string path = "Griglie/" + name;

                Java.IO.File f = new Java.IO.File(pathStruttura + "/" + path);
                f.Mkdirs();
                if (File.Exists(pathStruttura + "/" + path + "/" + name + ".dgr"))
                    File.Delete(pathStruttura + "/" + path + "/" + name + ".dgr");
                CryptedSerializator.Serialize(pathStruttura + "/"
                + path + "/" + name + ".dgr", this,
                                 CELLTYPES);
            }
            catch { }
        }

        /// <summary>
        /// Torna la griglia senza tutte le modifiche del Ctx, immagini e risorse che non servono.
        /// prendendo un path di un file specifico .dgr
        /// </summary>
        /// <returns></returns>
        public static Grid CaricaSenzaView(string fileXML)
        {

            // Static load with no Context. Links are reconciled, but viewCelle is not built from
            // cells. Returns null for a missing file or any failure.
            if (File.Exists(fileXML))
            {
                try
                {
                    // The name is the last '/' segment with ".dgr" removed.
                    string[] percorso = fileXML.Split('/');
                    string s = percorso[percorso.Length - 1].Replace(".dgr", "");

                    Grid griglia;

                    griglia = CryptedSerializator.Deserialize<Grid>(fileXML, CELLTYPES);

                    try
                    {
                        if (griglia.ShareInfo == null)
                        {
                            griglia.ShareInfo = new ShareInfo();
                            griglia.ShareInfo.Created(DateTime.Now);
                        }
                    }
                    catch { }

                    griglia.name = s;

                    griglia.ReloadLinks();

                    return griglia;
                }
                catch (Exception e)
                {
                    return null;
                }

            }

            else return null;
        }

        /// <summary>
        /// Rinomina i path delle immagini all'interno delle celle in maniera tale da avere
        /// coerenza tra struttura e risorse (immagini) e non andare a modificare solo la struttura ma anche le risorse.
        /// </summary>
        public static void RinominaPathImmagini()
        {

        }

        /// <summary>
        /// Metodo statico che carica un vecchio file non crittografato come avveniva precedentemente, dove l'argomento passato è un percorso 
        /// completo ad un file .xml
        /// </summary>
        /// <param name="fileXML">percoro completo del file che deve essere caricato.</param>
        /// <param name="ctx"></param>
        /// <returns></returns>
        public static Grid CaricaOldXml(string fileXML, Context ctx)
        {

            // Reads an unencrypted XML grid with XmlSerializer, using the CELLTYPES subclasses for
            // the cells list. The name is the file name with ".xml" removed.
            if (File.Exists(fileXML))
            {
                try
                {
                    string[] percorso = fileXML.Split('/');
                    string s = percorso[percorso.Length - 1].Replace(".xml", "");

                    XmlSerializer serializer = new XmlSerializer(typeof(Grid), CELLTYPES);

                    Grid griglia;

                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTD processing is prohibited and no XmlResolver is set, so the reader
                    // neither processes a DTD nor fetches external resources.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;

                    StreamReader reader = new StreamReader(fileXML);
                    griglia = (Grid)serializer.Deserialize(XmlReader.Create(reader, settings));
                    reader.Close();


                    try
                    {
                        if (griglia.ShareInfo == null)
                        {
                            griglia.ShareInfo = new ShareInfo();
                            griglia.ShareInfo.Created(DateTime.Now);
                        }
                    }
                    catch { }

                    griglia.name = s;

                    griglia.ReloadLinks();

                    griglia.ControllaDati(griglia, ctx);

                    return griglia;
                }
                catch (Exception e)
                {
                    return null;
                }

            }

            else return null;
        }



        /// <summary>
        /// Metodo statico Carica - così come vale per Salva - può essere chiamato indipendentmente dal Main principale
        /// ritorna la griglia caricata in base al nome e in base a chi chiama il metodo, cioè GrigliaUtils.parent.
        /// </summary>
        /// <param name="fileXML"></param>
        /// <returns></returns>
        public static Grid Carica(string fileXML, Context ctx)
        {

            // Encrypted load for any .dgr path, returning null on a missing file or any failure.
            if (File.Exists(fileXML))
            {
                try
                {
                    string[] percorso = fileXML.Split('/');
                    // The grid is named after the file name without its extension.
                    string s = System.IO.Path.GetFileNameWithoutExtension(fileXML);

                    Grid griglia;

                    griglia = CryptedSerializator.Deserialize<Grid>(fileXML, CELLTYPES);

                    try
                    {
                        if (griglia.ShareInfo == null)
                        {
                            griglia.ShareInfo = new ShareInfo();
                            griglia.ShareInfo.Created(DateTime.Now);
                        }
                    }
                    catch { }

                    griglia.name = s;

                    griglia.ReloadLinks();

                    griglia.ControllaDati(griglia, ctx);

                    return griglia;
                }
                catch (Exception e)
                {
                    return null;
                }

            }

            else return null;
        }

        /// <summary>
        /// Controllamo dati per la grigliaview attuale, cioè il n. di riche/colonne da aggiornare per 
        /// l'istanza attuale.
        /// </summary>
        /// <param name="griglia"></param>
        private void ControllaDati(Grid griglia, Context ctx)
        {
            // Replaces viewCelle with one view per serialized cell, in list order, built by
            // SerializableCellaToCella. The parent activity is the context when it is set, and ctx
            // otherwise.
            griglia.viewCelle = new List<CellaView>();

            //porto tutto dalla griglia generica alla griglia attuale
            CellaView g;
            for (int i = 0; i < griglia.cells.Count; i++)
            {
                if (GrigliaUtils.parent != null)
                    g = griglia.cells[i].SerializableCellaToCella(GrigliaUtils.parent,
                        name);
                else
                {
                    //codice di emergenza per l'impossibilità di prendere GrigliaUtils.parent
                    g = griglia.cells[i].SerializableCellaToCella(ctx,
                        griglia.name);
                }
                // Every rebuilt view gets primoDisegno set before it is added.
                g.primoDisegno = true;
                griglia.viewCelle.Add(g);
            }

        }

        /// <summary>
        /// Controlla se ci sono comandi di tipo salta.
        /// </summary>
        /// <returns>ritorna vero se è presente un comando di tipo salta a griglia, falso viceversa.</returns>
        public bool haSalta()
        {
            // A jump command is any command whose Name is in Comandi.univoci; the method returns
            // true on the first one.
            foreach (Command c in commands)
            {
                if (Comandi.univoci.Contains(c.Name))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Ritorna il comando di tipo salta.
        /// </summary>
        /// <returns>comando di tipo salta se presente.</returns>
        public List<string> getSalto()
        {
            // Returns the first jump command as a string list, name first and then its arguments,
            // the same shape rimpiazzaSalto accepts. Returns null when there is none.
            foreach (Command c in commands)
            {
                if (Comandi.univoci.Contains(c.Name))
                {
                    return c.ToStringList();
                }
            }
            return null;
        }

        /// <summary>
        /// Sostituisce il comando salta al posto di quello eventualmente gia' presente.
        /// </summary>
        /// <param name="comando"></param>
        public void rimpiazzaSalto(List<string> comando)
        {
            // Only the first jump command is touched. A list such as {"Salta a Griglia", "Menu"}
            // becomes a Command named by the first element with the rest as arguments, and null
            // removes the command. When no jump command exists, nothing is added.
            for (int i = 0; i < commands.Count; i++)
            {
                if (Comandi.univoci.Contains(commands[i].Name))
                {
                    if (comando != null)
                    {
                        List<string> arg = new List<string>(comando);
                        // The arguments are taken from a copy, so removing the name does not
                        // change the caller's list.
                        arg.RemoveAt(0);
                        Command value = new Command(comando[0], arg);

                        commands[i] = value;
                    }
                    else
                        commands.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Toglie il comando salta dalla griglia.
        /// </summary>
        public void rimuoviSalto()
        {
            // Only the first jump command is removed; without one the list stays unchanged.
            int togliere = -1;
            for (int i = 0; i < commands.Count; i++)
            {
                if (Comandi.univoci.Contains(commands[i].Name))
                {
                    togliere = i;
                    break;
                }
            }
            if (togliere == -1) return;
            commands.RemoveAt(togliere);
        }
    }
}
