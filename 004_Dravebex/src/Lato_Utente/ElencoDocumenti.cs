using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Base;

namespace DraveBex
{
    /// <summary>
    /// Elenco dei documenti salvati di un banco (DocTesti o DocSimboli), mostrato sopra il banco;
    /// la selezione si sposta con i comandi di scorrimento. Il banco dice come si apre e come si cancella un documento.
    /// </summary>
    public class ElencoDocumenti
    {
        private ListView lista;
        private DocumentsAdapter adapter;

        private View banco;
        private string cartella;
        private TipoCella tipo;
        private Func<string, bool> carica;
        private Action<string> cancella;

        public ElencoDocumenti(View banco, string cartella, TipoCella tipo, Func<string, bool> carica, Action<string> cancella)
        {
            this.banco = banco;
            this.cartella = cartella;
            this.tipo = tipo;
            this.carica = carica;
            this.cancella = cancella;
        }

        /// <summary>
        /// Mostra sopra il banco i documenti della sua cartella (in GrigliaUtils.pathBase)
        /// </summary>
        public void Mostra(Activity ctx)
        {
            Chiudi();
            string percorso = GrigliaUtils.pathBase + "/" + cartella;
            string[] nomi = Directory.Exists(percorso)
                ? Directory.GetFiles(percorso, "*.xml").Select(f => System.IO.Path.GetFileNameWithoutExtension(f)).OrderBy(n => n).ToArray()
                : new string[0];
            adapter = new DocumentsAdapter(ctx, Resource.Layout.RowTemplate, nomi, banco.LayoutParameters.Height / 5, tipo);
            lista = new ListView(ctx);
            lista.Adapter = adapter;
            lista.LayoutParameters = new ViewGroup.LayoutParams(banco.LayoutParameters.Width, banco.LayoutParameters.Height);
            lista.SetBackgroundColor(Color.White);
            lista.SetX(banco.GetX());
            lista.SetY(banco.GetY());
            ViewGroup contenitore = banco.Parent as ViewGroup;
            if (contenitore != null)
                contenitore.AddView(lista);
        }

        /// <summary>
        /// Nome del documento selezionato ("" se l'elenco è chiuso o vuoto)
        /// </summary>
        private string Selezionato
        {
            get { return adapter != null ? adapter.GetItem() : ""; }
        }

        public void Scorri(bool su)
        {
            if (adapter == null)
                return;
            if (su) adapter.selectUp(); else adapter.selectDown();
        }

        public void Chiudi()
        {
            if (lista == null)
                return;
            ViewGroup contenitore = lista.Parent as ViewGroup;
            if (contenitore != null)
                contenitore.RemoveView(lista);
            lista = null;
            adapter = null;
        }

        /// <summary>
        /// Chiude l'elenco e apre nel banco il documento selezionato
        /// </summary>
        public void CaricaSelezionato()
        {
            string nome = Selezionato;
            Chiudi();
            if (nome != "")
                carica(nome);
        }

        /// <summary>
        /// Cancella il documento selezionato e mostra l'elenco aggiornato
        /// </summary>
        public void CancellaSelezionato(Activity ctx)
        {
            string nome = Selezionato;
            if (nome != "")
                cancella(nome);
            Mostra(ctx);
        }
    }
}
