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
    /// la selezione si sposta con i comandi di scorrimento.
    /// </summary>
    public class ElencoDocumenti
    {
        private ListView lista;
        private DocumentsAdapter adapter;

        public ElencoDocumenti(Activity ctx, View banco, string cartella, TipoCella tipo)
        {
            string[] nomi = Directory.Exists(cartella)
                ? Directory.GetFiles(cartella, "*.xml").Select(f => System.IO.Path.GetFileNameWithoutExtension(f)).OrderBy(n => n).ToArray()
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
        /// Nome del documento selezionato ("" se non ci sono documenti)
        /// </summary>
        public string Selezionato
        {
            get { return adapter.GetItem(); }
        }

        public void Su()
        {
            adapter.selectUp();
        }

        public void Giu()
        {
            adapter.selectDown();
        }

        public void Chiudi()
        {
            ViewGroup contenitore = lista.Parent as ViewGroup;
            if (contenitore != null)
                contenitore.RemoveView(lista);
        }
    }
}
