/*
 * Shows a sentence as a horizontal row of symbols, each a vertical column with an image above an
 * editable caption. ListaSimboli and the child views are kept in the same order by Aggiungi and
 * the removals. Font size, typeface and colour are remembered from the last CreaSimbolo call and
 * reused for symbols added later. The row saves to and loads from DocumentoSimboli, lists saved
 * documents through ElencoDocumenti and exports an HTML Report. After each text change it raises
 * SelectionChanged with the word being written, for prediction. Mode becomes Displaying while the
 * document list is shown and Editing otherwise.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Banco simboli: frase composta da simboli (immagine con la sua parola), uno accanto all'altro.
    /// </summary>
    public class BancoSimboliView : LinearLayout, IPredicable
    {
        /// <summary>
        /// Each entry's lines view is a child of this layout, in the same order as the list.
        /// </summary>
        public List<Simbolo> ListaSimboli = new List<Simbolo>();
        public SheetBenchMode Mode = SheetBenchMode.Editing;
        public PredictionManager predictionManager;

        public event EventHandler<SheetBenchSelectionChangedEventArgs> SelectionChanged;

        private EditText editor;
        private Activity ctx;
        private float sizeFont = 10;
        private Typeface typeface;
        private Color coloreTesto = Color.Black;
        /// <summary>
        /// Height of the row; both the symbol width and the image height are three quarters of it.
        /// </summary>
        private int altezzaSimbolo;

        public BancoSimboliView(Activity ctx, CellaView c, int bordo) : base(ctx)
        {
            this.ctx = ctx;
            Orientation = Orientation.Horizontal;
            editor = new EditText(ctx);
            // The list opens a document through CaricaDocumento and removes one through
            // DocumentoSimboli.Delete.
            elenco = new ElencoDocumenti(this, "DocSimboli", TipoCella.Simboli, CaricaDocumento, DocumentoSimboli.Delete);
            AssegnaNuovaCella(ctx, c, bordo);
        }

        /// <summary>
        /// Posiziona il banco sulla cella
        /// </summary>
        public void AssegnaNuovaCella(Activity ctx, CellaView c, int bordoBanco)
        {
            this.ctx = ctx;
            // The inset is half the border plus rapportoDimensioni truncated. With a border of 10
            // and a ratio of 2.5, the inset is 5 + 2 = 7, so the row is 14 smaller than the cell
            // in each direction and offset by 7.
            bordoBanco = (bordoBanco / 2) + (int)DialogUtils.rapportoDimensioni;
            SetBackgroundColor(c.coloreSfondoBanco);
            LayoutParameters = new ViewGroup.LayoutParams(c.LayoutParameters.Width - (bordoBanco * 2), c.LayoutParameters.Height - (bordoBanco * 2));
            // Symbols created after a reposition use the new height; existing symbols keep their
            // old size.
            altezzaSimbolo = LayoutParameters.Height;
            SetX(c.GetX() + bordoBanco);
            SetY(c.GetY() + bordoBanco);
        }

        /// <summary>
        /// Casella di testo del banco quando non e' in modalità di scrittura dei simboli
        /// </summary>
        public EditText getEditor()
        {
            return editor;
        }

        private Simbolo CreaSimbolo(Activity ctx, float size, Typeface tf, Color colore, string testo, string pathImmagine)
        {
            // These fields are overwritten here, so every later symbol created from the fields
            // uses the style last passed in.
            this.ctx = ctx;
            sizeFont = size;
            typeface = tf;
            coloreTesto = colore;
            Simbolo s = new Simbolo();
            s.lines = new LinearLayout(ctx);
            s.lines.Orientation = Orientation.Vertical;
            // With a height of 200, each column is 150 wide and the image 150 tall, leaving 50 for
            // the caption.
            s.lines.LayoutParameters = new ViewGroup.LayoutParams(altezzaSimbolo * 3 / 4, ViewGroup.LayoutParams.MatchParent);
            s.iv = new ImageView(ctx);
            s.iv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, altezzaSimbolo * 3 / 4);
            s.pathImage = pathImmagine ?? "";
            // The image is decoded only when the file exists; otherwise the ImageView stays empty.
            if (s.pathImage != "" && System.IO.File.Exists(s.pathImage))
                s.iv.SetImageBitmap(BitmapFactory.DecodeFile(s.pathImage));
            s.testo = new SymbolEditText(ctx);
            s.testo.Text = testo ?? "";
            s.testo.SetTextColor(colore);
            // The text size is in pixels: size times half of rapportoDimensioni, so 10 with a
            // ratio of 2 gives 10 px.
            s.testo.SetTextSize(ComplexUnitType.Px, size * (DialogUtils.rapportoDimensioni / 2.0f));
            if (tf != null)
                s.SetTypeface(tf, StyleFont.Normal);
            s.lines.AddView(s.iv);
            s.lines.AddView(s.testo);
            return s;
        }

        private void Aggiungi(Simbolo s)
        {
            ListaSimboli.Add(s);
            AddView(s.lines);
        }

        /// <summary>
        /// Svuota il banco e lo lascia con un simbolo vuoto
        /// </summary>
        public void AddFirstEmptySimbol(Activity ctx, float size, Typeface tf, Color colore)
        {
            RemoveAllViews();
            ListaSimboli = new List<Simbolo>();
            AddEmptySimbol(ctx, size, tf, colore);
        }

        public void AddEmptySimbol(Activity ctx, float size, Typeface tf, Color colore)
        {
            Aggiungi(CreaSimbolo(ctx, size, tf, colore, "", ""));
        }

        private bool UltimoVuoto()
        {
            if (ListaSimboli.Count == 0)
                return false;
            Simbolo ultimo = ListaSimboli[ListaSimboli.Count - 1];
            // A symbol counts as empty when it has neither text nor an image path.
            return ultimo.testo.Text == "" && String.IsNullOrEmpty(ultimo.pathImage);
        }

        /// <summary>
        /// Aggiunge il simbolo di una cella (testo e immagine); riempie il simbolo vuoto finale se c'e'
        /// </summary>
        public void AggiungiSimbolo(Activity ctx, string testo, string pathImmagine, UpperCases maiuscole)
        {
            // testo must not be null. Any UpperCases value other than ToUpper or ToLower leaves
            // the case unchanged.
            switch (maiuscole)
            {
                case UpperCases.ToUpper:
                    testo = testo.ToUpper();
                    break;
                case UpperCases.ToLower:
                    testo = testo.ToLower();
                    break;
            }
            // A trailing empty placeholder is replaced by the new symbol; no new empty symbol is
            // added after it.
            if (UltimoVuoto())
            {
                RemoveView(ListaSimboli[ListaSimboli.Count - 1].lines);
                ListaSimboli.RemoveAt(ListaSimboli.Count - 1);
            }
            Aggiungi(CreaSimbolo(ctx, sizeFont, typeface, coloreTesto, testo.Trim(), pathImmagine));
            TextOrSelectionChange();
        }

        /// <summary>
        /// Aggiunge testo (una lettera, una sillaba) all'ultimo simbolo
        /// </summary>
        public void AddTextAtLastSymbol(string testo)
        {
            // On an empty row a blank symbol is created first, so the text has somewhere to go.
            if (ListaSimboli.Count == 0)
                Aggiungi(CreaSimbolo(ctx, sizeFont, typeface, coloreTesto, "", ""));
            SymbolEditText ultimo = ListaSimboli[ListaSimboli.Count - 1].testo;
            // Text is appended without a separator: "ca" plus "sa" gives "casa".
            ultimo.Text = ultimo.Text + testo;
            TextOrSelectionChange();
        }

        /// <summary>
        /// Ricrea nel banco i simboli di un banco precedente
        /// </summary>
        public void caricaSimboliPrecedenti(List<Simbolo> precedenti, Activity ctx, float size, Typeface tf, Color colore)
        {
            RemoveAllViews();
            ListaSimboli = new List<Simbolo>();
            foreach (Simbolo s in precedenti)
                Aggiungi(CreaSimbolo(ctx, size, tf, colore, s.testo.Text, s.pathImage));
        }

        /// <summary>
        /// Documento aperto nel banco (DocSimboli)
        /// </summary>
        public DocumentoSimboli DocumentoAttuale = new DocumentoSimboli();
        private ElencoDocumenti elenco;

        public void NuovoDocumento()
        {
            // The list is closed first, so Mode returns to Editing.
            ChiudiDocumenti();
            DocumentoAttuale = new DocumentoSimboli();
            AddFirstEmptySimbol(ctx, sizeFont, typeface, coloreTesto);
        }

        /// <summary>
        /// Salva i simboli (parola e immagine) nel documento aperto; un documento senza nome riceve "Documento N"
        /// </summary>
        public void SalvaDocumento()
        {
            DocumentoAttuale.testo = new List<string>();
            DocumentoAttuale.pathImmagine = new List<string>();
            DocumentoAttuale.textSize = sizeFont;
            foreach (Simbolo s in ListaSimboli)
            {
                // Empty symbols, including the trailing placeholder, are not saved. The text size
                // is stored, but the typeface and colour are not.
                if (s.testo.Text == "" && String.IsNullOrEmpty(s.pathImage))
                    continue;
                DocumentoAttuale.testo.Add(s.testo.Text);
                DocumentoAttuale.pathImmagine.Add(s.pathImage ?? "");
            }
            DocumentoAttuale.Salva();
        }

        /// <summary>
        /// Apre il documento salvato con questo nome; FALSE se non esiste
        /// </summary>
        public bool CaricaDocumento(string nome)
        {
            DocumentoSimboli documento = DocumentoSimboli.Carica(nome);
            if (documento == null)
                return false;
            DocumentoAttuale = documento;
            RemoveAllViews();
            ListaSimboli = new List<Simbolo>();
            // If pathImmagine is shorter than testo, the missing entries get no image.
            for (int i = 0; i < documento.testo.Count; i++)
                Aggiungi(CreaSimbolo(ctx, sizeFont, typeface, coloreTesto, documento.testo[i], i < documento.pathImmagine.Count ? documento.pathImmagine[i] : ""));
            // A trailing empty symbol is added so writing can continue after the loaded text.
            AddEmptySimbol(ctx, sizeFont, typeface, coloreTesto);
            Mode = SheetBenchMode.Editing;
            return true;
        }

        /// <summary>
        /// Salva la frase di simboli come pagina HTML (Report) in Dialog/Report della memoria esterna; ritorna il percorso della cartella
        /// </summary>
        public string SalvaReport(string nomeStruttura)
        {
            // The report is labelled with the current time in day-month-year and
            // hour.minute.second form.
            Report report = new Report(nomeStruttura, DateTime.Now.ToString("dd-MM-yy HH.mm.ss"), altezzaSimbolo);
            report.SetReportTextRGBColor(coloreTesto.R, coloreTesto.G, coloreTesto.B);
            report.Begin();
            // Every symbol is passed, including an empty placeholder.
            foreach (Simbolo s in ListaSimboli)
                report.AddSymbol(s.pathImage, s.testo.Text, altezzaSimbolo * 3 / 4);
            report.End();
            string cartella = Android.OS.Environment.ExternalStorageDirectory.Path + "/Dialog/Report";
            // CreateDirectory does nothing if the folder already exists.
            System.IO.Directory.CreateDirectory(cartella);
            report.Save(cartella);
            return cartella;
        }

        /// <summary>
        /// Mostra l'elenco dei documenti salvati (modalità Displaying)
        /// </summary>
        public void VisualizzaDocumenti(Activity ctx)
        {
            elenco.Mostra(ctx);
            Mode = SheetBenchMode.Displaying;
        }

        public void ChiudiDocumenti()
        {
            elenco.Chiudi();
            if (Mode == SheetBenchMode.Displaying)
                Mode = SheetBenchMode.Editing;
        }

        public void ScorriDocumenti(bool su)
        {
            elenco.Scorri(su);
        }

        public void CaricaSelezionato()
        {
            if (Mode == SheetBenchMode.Displaying)
                Mode = SheetBenchMode.Editing;
            elenco.CaricaSelezionato();
        }

        /// <summary>
        /// Cancella il documento selezionato nell'elenco, o quello aperto
        /// </summary>
        public void CancellaDocumento(Activity ctx)
        {
            // In Displaying mode the entry selected in the list is deleted. In Editing mode the
            // open document is deleted and replaced with a new empty one.
            if (Mode == SheetBenchMode.Displaying)
                elenco.CancellaSelezionato(ctx);
            else
            {
                // A document with an empty name has no saved file to delete.
                if (DocumentoAttuale.nome != "")
                    DocumentoSimboli.Delete(DocumentoAttuale.nome);
                NuovoDocumento();
            }
        }

        public void ResetPredictionManager()
        {
            // The listener is reset before the reference is dropped.
            if (predictionManager != null)
                predictionManager.ResetListener();
            predictionManager = null;
        }

        public void InitializePredictionManager(LatoUtente latoUtente)
        {
            predictionManager = new PredictionManager(latoUtente);
            // This view receives the predictions as the IPredicable listener.
            predictionManager.SetListener(this);
        }

        /// <summary>
        /// La parola scelta nella predizione completa l'ultimo simbolo; poi si apre un nuovo simbolo vuoto
        /// </summary>
        public void WritePredictionWord(string predictionText)
        {
            if (ListaSimboli.Count == 0)
                Aggiungi(CreaSimbolo(ctx, sizeFont, typeface, coloreTesto, "", ""));
            string testoUltimo = ListaSimboli[ListaSimboli.Count - 1].testo.Text;
            // The last word is replaced by the prediction: "ciao ca" with "casa" gives "ciao
            // casa". With no space, LastIndexOf gives -1, so the whole text is replaced.
            ListaSimboli[ListaSimboli.Count - 1].testo.Text = testoUltimo.Substring(0, testoUltimo.LastIndexOf(' ') + 1) + predictionText;
            // A new empty symbol is opened, so the next word starts in its own symbol, and the
            // event below then reports an empty word.
            Aggiungi(CreaSimbolo(ctx, sizeFont, typeface, coloreTesto, "", ""));
            TextOrSelectionChange();
        }

        /// <summary>
        /// Avvisa la predizione della parola in scrittura (l'ultima parola dell'ultimo simbolo)
        /// </summary>
        public void TextOrSelectionChange()
        {
            string parola = "";
            if (ListaSimboli.Count > 0)
            {
                string testo = ListaSimboli[ListaSimboli.Count - 1].testo.Text;
                // The word after the last space; text ending in a space yields "".
                parola = testo.Substring(testo.LastIndexOf(' ') + 1);
            }
            // Case is always reported as Undefined.
            SelectionChanged?.Invoke(this, new SheetBenchSelectionChangedEventArgs(parola, UpperCases.Undefined));
        }
    }
}
