using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Widget;
using Base;
using DraveBex;
using static Android.Content.Res.Resources;

namespace DraveBex
{
    /*
     *Viene usato solo per la futura possibilità di cambiare il font in futuro
     */
    public class Simbolo:IDisposable
    {
        public LinearLayout lines;

        public SymbolEditText testo;
        public ImageView iv;
        public String pathImage;//costruita in caricaSimboli

        public Simbolo()
        {

        }

        public void SetTypeface(Android.Graphics.Typeface typeface, StyleFont style)
        {
            this.testo.Typeface = typeface;
        }

        /// <summary>
        /// Dispose degli elementi salvati
        /// </summary>
        public void Dispose()
        {
            this.iv.Dispose();
            this.testo.Dispose();
            this.lines.Dispose();
        }
    }
}
