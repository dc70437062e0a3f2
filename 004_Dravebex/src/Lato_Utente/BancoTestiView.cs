/*
 * An EditText that serves as the text bench: text chosen from cells is inserted at the cursor, and
 * text can be deleted by character, by word or all at once, with an undo history. After each
 * change it raises SelectionChanged with the word before the cursor, which feeds prediction. Mode
 * decides where input goes: Renaming sends it to the separate name box, Displaying ignores it
 * while the ElencoDocumenti list covers the bench, and Editing writes to the sheet. Loading,
 * saving, renaming and deleting all work on ActualDocument and keep the label, the text style and
 * the undo history in step with it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Banco testi: foglio in cui l'utente scrive cliccando le celle; gestisce i documenti (DocTesti) e la predizione.
    /// </summary>
    public class BancoTestiView : EditText, ISheetBenchView, IPredicable
    {
        /// <summary>
        /// The reading fields are only stored and returned through the Set/Get accessors below; no
        /// other code in this class reads them.
        /// </summary>
        public SpeechWord letturaAttuale;
        public bool PausaLettura = false;
        public bool InterrompiLettura = false;

        /// <summary>
        /// Documento aperto nel banco
        /// </summary>
        public DocumentoTesto ActualDocument = new DocumentoTesto();

        /// <summary>
        /// Modalità del foglio (scrittura, visualizzazione, rinomina del documento)
        /// </summary>
        public SheetBenchMode Mode = SheetBenchMode.Editing;

        /// <summary>
        /// Testi precedenti alle cancellazioni, per "Annulla Cancella"
        /// </summary>
        private List<string> storicoCancellazioni = new List<string>();

        /// <summary>
        /// Raised by TextOrSelectionChange with the word being typed, or "" if it is too short. It
        /// is also raised by ParolaFinita, with SaveLastWord set, when a word has just been
        /// completed.
        /// </summary>
        public event EventHandler<SheetBenchSelectionChangedEventArgs> SelectionChanged;

        private TextView label;
        private EditText editor;
        /// <summary>
        /// Case mode from the last Scrivi call. Every SelectionChanged event passes it on,
        /// including the events raised after deletions and predictions.
        /// </summary>
        private UpperCases maiuscoleParola = UpperCases.Undefined;

        public BancoTestiView(Activity ctx, CellaView cella, int bordo) : base(ctx)
        {
            Text = "";
            label = new TextView(ctx);
            editor = new EditText(ctx);
            // CaricaDocumento is passed as the list's load callback, so choosing a document in the
            // list opens it back through this class.
            elenco = new ElencoDocumenti(this, "DocTesti", TipoCella.Testo, CaricaDocumento, DocumentoTesto.Delete);
            AssegnaCella(ctx, cella, bordo);
        }

        /// <summary>
        /// Posiziona il banco sulla cella e ne applica lo stile (font, colori)
        /// </summary>
        public void AssegnaCella(Activity ctx, CellaView c, int bordoBanco)
        {
            // The border is halved, and the integer part of rapportoDimensioni is added to it. For
            // example, bordo 10 with a ratio of 2.5 gives 5 + 2 = 7, so the bench is 14 px
            // narrower and shorter than the cell and is placed 7 px inside it.
            bordoBanco = (bordoBanco / 2) + (int)DialogUtils.rapportoDimensioni;
            SetBackgroundColor(c.coloreSfondoBanco);
            LayoutParameters = new ViewGroup.LayoutParams(c.LayoutParameters.Width - (bordoBanco * 2), c.LayoutParameters.Height - (bordoBanco * 2));
            ImeOptions = ImeAction.Done;
            // The size in pixels is the cell's font size times half the ratio. For example, font
            // 20 with ratio 3 gives 30 px.
            SetTextSize(ComplexUnitType.Px, c.Xml_sizeFont * (DialogUtils.rapportoDimensioni / 2.0f));
            if (!String.IsNullOrEmpty(c.Xml_tipoFont))
                Typeface = Fonts.getFontByName(c.Xml_tipoFont);
            SetTextColor(c.textColor);
            Gravity = ActualDocument.align;
            SetX(c.GetX() + bordoBanco);
            SetY(c.GetY() + bordoBanco);
            // Suggestions are turned off, and the text stays selectable so the cursor and
            // selection still work even though input comes from cells.
            SetRawInputType(Android.Text.InputTypes.TextFlagNoSuggestions);
            SetTextIsSelectable(true);

            label.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Width, ViewGroup.LayoutParams.WrapContent);
            label.SetX(GetX());
            // The label sits four reduced borders above the bench. It is clamped to 0 so it never
            // goes above the top of the container.
            label.SetY(Math.Max(0, GetY() - bordoBanco * 4));
            label.Text = ActualDocument.nome;
            editor.LayoutParameters = new ViewGroup.LayoutParams(LayoutParameters.Width, ViewGroup.LayoutParams.WrapContent);
            editor.SetX(GetX());
            editor.SetY(GetY());
        }

        /// <summary>
        /// Etichetta con il nome del documento aperto
        /// </summary>
        public View getLabel()
        {
            return label;
        }

        /// <summary>
        /// Casella per il nuovo nome del documento (modalità Renaming)
        /// </summary>
        public View getEditor()
        {
            return editor;
        }

        /// <summary>
        /// Scrive il testo della cella alla posizione del cursore, con il maiuscolo/minuscolo richiesto
        /// </summary>
        public void Scrivi(string testo, UpperCases maiuscole)
        {
            // While renaming, text is appended to the end of the name box whatever the cursor
            // position, and no case change is applied.
            if (Mode == SheetBenchMode.Renaming)
            {
                editor.Text = editor.Text + testo;
                return;
            }
            if (Mode == SheetBenchMode.Displaying)
                return;
            switch (maiuscole)
            {
                case UpperCases.ToUpper:
                    testo = testo.ToUpper();
                    break;
                case UpperCases.ToLower:
                    testo = testo.ToLower();
                    break;
            }
            // This is remembered so that later prediction events carry the case mode of the word
            // being typed.
            maiuscoleParola = maiuscole;
            // SelectionStart is clamped into 0..Text.Length, so a value of -1 (no cursor) inserts
            // at the start.
            int inizio = Math.Min(Math.Max(SelectionStart, 0), Text.Length);
            string testa = Text.Substring(0, inizio) + testo;
            Text = testa + Text.Substring(inizio);
            // The cursor is placed right after the inserted text.
            SetSelection(testa.Length);
            // If the inserted text ends with a space or newline and auto-learn is on, the
            // completed word goes to ParolaFinita instead of the normal notification. Trailing
            // separators are trimmed first, so "ciao mon" plus "do " gives "ciao mondo", and the
            // word found is "mondo".
            if ((testo.EndsWith(" ") || testo.EndsWith("\n")) && Impostazioni().GetValue<AutolearPrediction>("AutoLearn") == AutolearPrediction.On)
                ParolaFinita(testa.TrimEnd(' ', '\n'));
            else
                TextOrSelectionChange();
        }

        /// <summary>
        /// Apprendimento automatico: la parola appena finita va aggiunta al dizionario
        /// </summary>
        private void ParolaFinita(string testoPrima)
        {
            // LastIndexOf returns -1 when there is no separator, so +1 gives 0 and the whole
            // string is taken as the word.
            string parola = testoPrima.Substring(Math.Max(testoPrima.LastIndexOf(' '), testoPrima.LastIndexOf('\n')) + 1);
            SheetBenchSelectionChangedEventArgs args = new SheetBenchSelectionChangedEventArgs(parola, maiuscoleParola);
            // The word is empty, and must not be saved, when the text before it also ended in a
            // separator, for example after two spaces in a row.
            args.SaveLastWord = parola != "";
            SelectionChanged?.Invoke(this, args);
        }

        private Settings impostazioni;

        /// <summary>
        /// Impostazioni aperte una volta sola: aprirle deriva la chiave di cifratura; i valori si leggono a ogni richiesta
        /// </summary>
        private Settings Impostazioni()
        {
            // The Settings object is kept in the field, so it is only built on the first call;
            // later calls reuse it.
            if (impostazioni == null)
                impostazioni = new Settings(Context, "DATA", new SettingsOb(SecurityController.Salt, Context.PackageName, Android.Provider.Settings.Secure.GetString(Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId)));
            return impostazioni;
        }

        public void CancellaCarattere()
        {
            // With the cursor at 0 there is nothing to delete, and no snapshot is pushed onto the
            // history.
            int inizio = Math.Min(Math.Max(SelectionStart, 0), Text.Length);
            if (inizio == 0)
                return;
            // The whole text is saved before each deletion, so AnnullaCancella restores the full
            // earlier text. The list is emptied only by NuovoDocumento and CaricaDocumento.
            storicoCancellazioni.Add(Text);
            Text = Text.Remove(inizio - 1, 1);
            SetSelection(inizio - 1);
            TextOrSelectionChange();
        }

        public void CancellaParola()
        {
            int inizio = Math.Min(Math.Max(SelectionStart, 0), Text.Length);
            if (inizio == 0)
                return;
            storicoCancellazioni.Add(Text);
            // First any separators before the cursor are skipped, then the word itself. With "ciao
            // mondo  " and the cursor at 12, the loops stop at 10 and then at 5, so "mondo  " is
            // removed.
            int i = inizio;
            while (i > 0 && (Text[i - 1] == ' ' || Text[i - 1] == '\n'))
                i--;
            while (i > 0 && Text[i - 1] != ' ' && Text[i - 1] != '\n')
                i--;
            Text = Text.Remove(i, inizio - i);
            SetSelection(i);
            TextOrSelectionChange();
        }

        public void CancellaTutto()
        {
            if (Text.Length == 0)
                return;
            storicoCancellazioni.Add(Text);
            Text = "";
            SetSelection(0);
            TextOrSelectionChange();
        }

        public void AnnullaCancella()
        {
            if (storicoCancellazioni.Count == 0)
                return;
            // The latest snapshot is restored and the cursor goes to the end, because the old
            // cursor position is not stored. Text typed since that deletion is lost, because
            // Scrivi saves no snapshot.
            Text = storicoCancellazioni[storicoCancellazioni.Count - 1];
            storicoCancellazioni.RemoveAt(storicoCancellazioni.Count - 1);
            SetSelection(Text.Length);
            TextOrSelectionChange();
        }

        /// <summary>
        /// Allineamento del documento
        /// </summary>
        public void Allinea(GravityFlags allineamento)
        {
            // The alignment is kept both in the document and on the view. SalvaDocumento also
            // copies Gravity back into the document.
            ActualDocument.align = allineamento;
            Gravity = allineamento;
        }

        /// <summary>
        /// Grassetto, corsivo, sottolineato, barrato del documento: ogni comando inverte il suo stile
        /// </summary>
        public void CambiaStile(string stile)
        {
            switch (stile)
            {
                // An unrecognised style name changes no flag, but the current style is still
                // applied again.
                case "Grassetto": ActualDocument.bold = !ActualDocument.bold; break;
                case "Corsivo": ActualDocument.italic = !ActualDocument.italic; break;
                case "Sottolineato": ActualDocument.underline = !ActualDocument.underline; break;
                case "Barrato": ActualDocument.strikethrought = !ActualDocument.strikethrought; break;
            }
            ApplicaStile();
        }

        private void ApplicaStile()
        {
            // The two booleans map to the four typeface styles.
            TypefaceStyle stile = ActualDocument.bold ? (ActualDocument.italic ? TypefaceStyle.BoldItalic : TypefaceStyle.Bold) : (ActualDocument.italic ? TypefaceStyle.Italic : TypefaceStyle.Normal);
            // The new typeface is built from the current one, so the cell's font family is kept
            // while the style changes.
            SetTypeface(Android.Graphics.Typeface.Create(Typeface, stile), stile);
            // Only the underline and strike bits are cleared and then set again from the document;
            // other paint flags are left as they are.
            PaintFlags flags = PaintFlags & ~(PaintFlags.UnderlineText | PaintFlags.StrikeThruText);
            if (ActualDocument.underline) flags |= PaintFlags.UnderlineText;
            if (ActualDocument.strikethrought) flags |= PaintFlags.StrikeThruText;
            PaintFlags = flags;
        }

        /// <summary>
        /// Nuovo documento vuoto
        /// </summary>
        public void NuovoDocumento()
        {
            // The label is removed from its container; the next save or load shows it again.
            ActualDocument = new DocumentoTesto();
            storicoCancellazioni.Clear();
            Text = "";
            ApplicaStile();
            label.Text = "";
            if (label.Parent is ViewGroup)
                ((ViewGroup)label.Parent).RemoveView(label);
            Mode = SheetBenchMode.Editing;
        }

        /// <summary>
        /// Salva il testo nel documento aperto (in DocTesti); un documento senza nome riceve "Documento N"
        /// </summary>
        public void SalvaDocumento()
        {
            // The alignment is read from the view so the saved document matches what is on screen.
            ActualDocument.testo = Text;
            ActualDocument.align = Gravity;
            ActualDocument.Salva();
            MostraEtichetta();
        }

        /// <summary>
        /// Mostra il nome del documento sopra il banco
        /// </summary>
        private void MostraEtichetta()
        {
            label.Text = ActualDocument.nome;
            ViewGroup contenitore = Parent as ViewGroup;
            // The label is added only once, and only when the bench already has a ViewGroup
            // parent; otherwise it is not shown.
            if (contenitore != null && label.Parent == null)
                contenitore.AddView(label);
        }

        private ElencoDocumenti elenco;

        /// <summary>
        /// Mostra l'elenco dei documenti salvati (modalità Displaying)
        /// </summary>
        public void VisualizzaDocumenti(Activity ctx)
        {
            // The list is laid over the bench, and Displaying makes Scrivi ignore input until the
            // list is closed or a document is loaded.
            elenco.Mostra(ctx);
            Mode = SheetBenchMode.Displaying;
        }

        public void ChiudiDocumenti()
        {
            elenco.Chiudi();
            if (Mode == SheetBenchMode.Displaying)
                Mode = SheetBenchMode.Editing;
        }

        /// <summary>
        /// Sposta la selezione nell'elenco dei documenti
        /// </summary>
        public void ScorriDocumenti(bool su)
        {
            elenco.Scorri(su);
        }

        /// <summary>
        /// Apre il documento selezionato nell'elenco
        /// </summary>
        public void CaricaSelezionato()
        {
            // Editing is restored before loading, so if no document is selected the bench still
            // goes back to writing.
            if (Mode == SheetBenchMode.Displaying)
                Mode = SheetBenchMode.Editing;
            elenco.CaricaSelezionato();
        }

        /// <summary>
        /// Cancella il documento selezionato nell'elenco, o quello aperto
        /// </summary>
        public void CancellaDocumento(Activity ctx)
        {
            // While the list is shown, the selected document is deleted and the list is shown
            // again. Otherwise the open document is deleted and the bench is cleared.
            if (Mode == SheetBenchMode.Displaying)
                elenco.CancellaSelezionato(ctx);
            else
            {
                ActualDocument.Elimina();
                NuovoDocumento();
            }
        }

        /// <summary>
        /// Prima volta: il nome del documento si scrive nella casella (modalità Renaming);
        /// seconda volta: il documento prende il nuovo nome e viene salvato
        /// </summary>
        public void RinominaDocumento()
        {
            ViewGroup contenitore = Parent as ViewGroup;
            // First call: the current name goes into the box, which is added over the bench, and
            // later cell input is sent to it.
            if (Mode != SheetBenchMode.Renaming)
            {
                editor.Text = ActualDocument.nome;
                Mode = SheetBenchMode.Renaming;
                if (contenitore != null && editor.Parent == null)
                    contenitore.AddView(editor);
                return;
            }
            Mode = SheetBenchMode.Editing;
            if (editor.Parent is ViewGroup)
                ((ViewGroup)editor.Parent).RemoveView(editor);
            string nuovoNome = editor.Text.Trim();
            // If the name is blank, Editing and the bench come back but the document keeps its old
            // name.
            if (nuovoNome == "")
                return;
            // The current text is copied into the document and the copy stored under the old name
            // is deleted. The document is then renamed, with the name cut to DOCUMENTNAMELIMIT
            // characters.
            ActualDocument.testo = Text;
            ActualDocument.Elimina();
            ActualDocument.Rinomina(nuovoNome.Length > DocumentoTesto.DOCUMENTNAMELIMIT ? nuovoNome.Substring(0, DocumentoTesto.DOCUMENTNAMELIMIT) : nuovoNome);
            MostraEtichetta();
        }

        /// <summary>
        /// Apre il documento salvato con questo nome; FALSE se non esiste
        /// </summary>
        public bool CaricaDocumento(string nome)
        {
            // Carica returns null for an unknown name, and in that case the bench is left
            // untouched.
            DocumentoTesto documento = DocumentoTesto.Carica(nome);
            if (documento == null)
                return false;
            ActualDocument = documento;
            storicoCancellazioni.Clear();
            // A null text is shown as empty. The undo history is cleared first so a snapshot from
            // another document cannot be restored here.
            Text = documento.testo ?? "";
            Gravity = documento.align;
            ApplicaStile();
            MostraEtichetta();
            SetSelection(Text.Length);
            Mode = SheetBenchMode.Editing;
            return true;
        }

        public void SetPausaLettura(bool pause)
        {
            PausaLettura = pause;
        }

        public void SetInterrompiLettura(bool interrupt)
        {
            InterrompiLettura = interrupt;
        }

        public bool GetPausaLettura()
        {
            return PausaLettura;
        }

        public bool GetInterrompiLettura()
        {
            return InterrompiLettura;
        }

        public void SetLetturaAttuale(SpeechWord sw)
        {
            letturaAttuale = sw;
        }

        public SpeechWord GetLetturaAttuale()
        {
            return letturaAttuale;
        }

        /// <summary>
        /// Focus and a visible cursor are requested so the selected range is actually shown.
        /// </summary>
        public void Seleziona(int inizio, int fine)
        {
            RequestFocus();
            SetCursorVisible(true);
            SetSelection(inizio, fine);
        }

        public void SelezionaUltimo()
        {
            SetSelection(Text.Length);
        }

        public string GetText()
        {
            return Text;
        }

        /// <summary>
        /// Sostituisce la parola in scrittura con quella scelta nella predizione
        /// </summary>
        public void WritePredictionWord(string predictionText)
        {
            // The partial word before the cursor is replaced by the prediction plus a space, and
            // any text after the cursor is kept. For "ciao mo|ndo" with "mondo", inizio is 5 and
            // fine is 7, giving "ciao mondo ndo" with the cursor after the space.
            int fine = Math.Min(Math.Max(SelectionStart, 0), Text.Length);
            int inizio = fine;
            while (inizio > 0 && Text[inizio - 1] != ' ' && Text[inizio - 1] != '\n')
                inizio--;
            string testa = Text.Substring(0, inizio) + predictionText + " ";
            Text = testa + Text.Substring(fine);
            SetSelection(testa.Length);
            TextOrSelectionChange();
        }

        /// <summary>
        /// Avvisa la predizione della parola in scrittura (quella prima del cursore)
        /// </summary>
        public void TextOrSelectionChange()
        {
            // The word is found the same way as in WritePredictionWord: it runs back from the
            // cursor to the last space or newline.
            int fine = Math.Min(Math.Max(SelectionStart, 0), Text.Length);
            int inizio = fine;
            while (inizio > 0 && Text[inizio - 1] != ' ' && Text[inizio - 1] != '\n')
                inizio--;
            string parola = Text.Substring(inizio, fine - inizio);
            // la predizione parte dal numero di lettere scelto nelle impostazioni
            if (parola.Length < Impostazioni().GetValue<int>("TextLenghtToPredict", 3))
                parola = "";
            SelectionChanged?.Invoke(this, new SheetBenchSelectionChangedEventArgs(parola, maiuscoleParola));
        }
    }
}
